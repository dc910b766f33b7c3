namespace Nortevo.Tests;

public class ServiciosTests
{
    const string Prefix = "ctl00$MainContent$";

    static Task<string> Change(string page, string control, string value) =>
        Site.PostBack("/Servicios.aspx", page, (Prefix + control, value), ("__EVENTTARGET", Prefix + control));

    static async Task<string> PickService()
    {
        var page = await Site.Get("/Servicios.aspx");
        page = await Change(page, "ddlCategoriaServicio", "3");
        return await Change(page, "ddlServicio", "2");
    }

    [Fact]
    public async Task ThePriceIsTheSumOfCalcularValorOverThePicks()
    {
        var page = await PickService();
        page = await Change(page, "ddlVariable_1", "2"); // second of three values, weight 50, prices 100 to 300: 100.00
        page = await Change(page, "ddlVariable_2", "5"); // second of two values: 150.00
        page = await Site.PostBack("/Servicios.aspx", page, (Prefix + "btnCalcular", "Calcular"));
        Assert.Matches(@"El precio referencial es de S/250\.00 ; Conoce el servicio con más detalle <a href='https://drive.google.com/uc\?id=ficha-enc'>aquí</a>", page);
    }

    [Fact]
    public async Task AVariableLeftUnpickedIsRefused()
    {
        var page = await Change(await PickService(), "ddlVariable_1", "1");
        page = await Site.PostBack("/Servicios.aspx", page, (Prefix + "btnCalcular", "Calcular"));
        Assert.Contains("Todos los campos tienen que estar seleccionados para calcular", page);
        Assert.DoesNotContain("El precio referencial", page);
    }
}
