/*
 * Checks the About page in two ways. It checks the rendered team entries, CV links and category
 * icons, and that a category without an icon, Consultor, is left out. It also checks that a CV
 * link is redirected only when it points at Google Docs, where the redirect goes to the PDF
 * export.
 */
using System.Net;

namespace Nortevo.Tests;

public class AboutTests
{
    [Fact]
    public async Task AboutListsTheTeamAndTheCategoriesThatHaveAnIcon()
    {
        var html = await Site.Get("/About.aspx");
        Assert.Contains("<p>Analista</p><p>Datos abiertos</p>", html);
        Assert.Contains("<a href=\"About.aspx?ruta=https://docs.google.com/document/d/CVANA/edit\">CV</a>", html);
        Assert.Contains("<i class=\"fa-chart\"></i> Anal", html);
        Assert.DoesNotContain("Consultor", html);
    }

    [Fact]
    public async Task TheCvLinkRedirectsOnlyToTheGoogleDocsPdfExport()
    {
        var response = await Site.Http.GetAsync("/About.aspx?ruta=https://docs.google.com/document/d/X/edit");
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.Equal("https://docs.google.com/document/d/X/export?format=pdf", response.Headers.Location!.OriginalString);
        // Redirects are not followed by Site.Http, so the 200 here means the page answered the
        // address itself and sent no 302.
        response = await Site.Http.GetAsync("/About.aspx?ruta=https://cv.example/ana/edit");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }
}
