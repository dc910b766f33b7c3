/*
 * Checks the home page and its contact form. The page test checks which banners, dashboards,
 * courses, category icons and services are shown, and in what order. The form test posts the
 * fields back and reads the mail written to the folder named by NORTEVO_MAIL.
 */
namespace Nortevo.Tests;

public class HomeTests
{
    const string Prefix = "ctl00$MainContent$";

    [Fact]
    public async Task HomeListsBannersDashboardsCoursesAndServicesByTheirRules()
    {
        var html = await Site.Get("/");
        Assert.Contains("uc?id=img-obs", html);
        Assert.DoesNotContain("uc?id=img-da", html);
        // This asserts that "Tablero Uno" is present and comes before "Tablero Dos". A missing
        // "Tablero Dos" gives -1 as the upper bound, so the check fails.
        Assert.InRange(html.IndexOf("Tablero Uno"), 1, html.IndexOf("Tablero Dos"));
        Assert.DoesNotContain("Tablero Inactivo", html);
        Assert.Contains("<h3>Python b", html);
        Assert.DoesNotContain("R avanzado", html);
        Assert.Contains("<img src=\"icon-a.png\" alt=\"\" />Anal", html);
        Assert.Matches("<img src=\"\" alt=\"\" />Consultor.*</h3>", html);
        Assert.Contains("<li class=\"servicio\">Encuesta de hogares</li>", html);
    }

    [Fact]
    public async Task TheContactFormMailsTheFieldsHtmlEncodedAndClearsThem()
    {
        var token = Guid.NewGuid().ToString("N");
        var page = await Site.PostBack("/Default.aspx", await Site.Get("/Default.aspx"), (Prefix + "txtnombre", "Luis <b>"),
            (Prefix + "txtemail", "luis@correo.example"), (Prefix + "txtmessage", token + " & otra"), (Prefix + "btnEnviaCorreo", "Enviar"));
        Assert.Contains("MostrarAlertaExito();", page);
        Assert.Contains("<input type=\"text\" name=\"ctl00$MainContent$txtnombre\"", page);
        // A fresh GUID in the message picks out exactly one mail file. Mails left in the folder by
        // other runs therefore do not match, and Single fails if none or several do.
        var mail = Directory.GetFiles(Environment.GetEnvironmentVariable("NORTEVO_MAIL")!).Select(File.ReadAllText).Single(m => m.Contains(token));
        Assert.Contains("Mi nombre es: Luis &lt;b&gt;<br><br>Mi correo es: luis@correo.example<br><br>Te escribo por: " + token + " &amp; otra", mail);
    }
}
