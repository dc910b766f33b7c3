/*
 * Drives Servicios.aspx through its postbacks. A test picks category 3 and a service, then sets
 * each variable's dropdown and presses Calcular. It checks either the price and the link to the
 * service's sheet, or the refusal shown when a variable is left unpicked.
 */
namespace Nortevo.Tests;

public class ServiciosTests
{
    const string Prefix = "ctl00$MainContent$";

    /// <summary>
    /// Setting __EVENTTARGET to the control posts back as an auto-postback dropdown change does.
    /// The page then rebuilds the controls that depend on that choice.
    /// </summary>
    static Task<string> Change(string page, string control, string value) =>
        Site.PostBack("/Servicios.aspx", page, (Prefix + control, value), ("__EVENTTARGET", Prefix + control));

    static async Task<string> PickService(string service)
    {
        var page = await Site.Get("/Servicios.aspx");
        Assert.DoesNotContain("<option value=\"1\">Anal", page); // its only service is not "A"
        page = await Change(page, "ddlCategoriaServicio", "3");
        // The service can be chosen only after the category postback, because only that postback
        // fills the service list.
        return await Change(page, "ddlServicio", service);
    }

    [Theory]
    [InlineData("2", "1=2,2=5", "250.00", "ficha-enc")] // weight 50, prices 100 to 300: second of three values 100.00, second of two 150.00
    [InlineData("3", "3=6", "200.00", "ficha-tal")] // weight 100, prices 200 to 400: the only value of its variable, the minimum
    public async Task ThePriceIsTheSumOfCalcularValorOverThePicks(string service, string picks, string price, string ficha)
    {
        var page = await PickService(service);
        foreach (var pick in picks.Split(','))
            page = await Change(page, "ddlVariable_" + pick.Split('=')[0], pick.Split('=')[1]);
        page = await Site.PostBack("/Servicios.aspx", page, (Prefix + "btnCalcular", "Calcular"));
        Assert.Contains($"El precio referencial es de S/{price} ; Conoce el servicio con más detalle <a href='https://drive.google.com/uc?id={ficha}'>aquí</a>", page);
    }

    [Fact]
    public async Task AVariableLeftUnpickedIsRefused()
    {
        // Only variable 1 of service 2 is picked; variable 2 is left at its default.
        var page = await Change(await PickService("2"), "ddlVariable_1", "1");
        page = await Site.PostBack("/Servicios.aspx", page, (Prefix + "btnCalcular", "Calcular"));
        Assert.Contains("Todos los campos tienen que estar seleccionados para calcular", page);
        Assert.DoesNotContain("El precio referencial", page);
    }
}
