/*
 * Checks the Reportes page in three ways: its filters by text, month and year, each report's
 * colour or the default #181848, and the download count. The count is updated through the page
 * method ActualizarReporte.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Nortevo.Tests;

public class ReportesTests
{
    [Theory]
    [InlineData("textoBusqueda=PBI", "Informe PBI", "Salud")]
    [InlineData("mesBusqueda=7", "Bolet", "Econom")]
    [InlineData("anioBusqueda=2024", "Informe PBI", "Salud")]
    [InlineData("mesBusqueda=3&anioBusqueda=2022", "Alerta sanitaria", "Econom")]
    public async Task EachFilterShowsOnlyTheMatchingReportsAndTheirCategories(string query, string shown, string hidden)
    {
        var html = await Site.Get("/Reportes.aspx?" + query);
        Assert.Contains("<h3>" + shown, html);
        Assert.DoesNotContain("<h2>" + hidden, html);
    }

    [Fact]
    public async Task ReportsAreDrawnInTheirColourOrTheDefault()
    {
        var html = await Site.Get("/Reportes.aspx");
        Assert.Contains("border-color: #ff0000\"><h3>Informe PBI</h3>", html);
        Assert.Contains("border-color: #181848\"><h3>Bolet", html);
        Assert.Contains("<p>15 de marzo de 2024</p>", html);
    }

    [Fact]
    public async Task TheDownloadPageMethodCountsEachDownloadEvenAtTheSameTime()
    {
        // The lazy `.*?` with Singleline takes the first "descargas" count after the first
        // "Bolet". That is the count of the report the downloads below target.
        static async Task<int> Count() => int.Parse(Regex.Match(await Site.Get("/Reportes.aspx"), "Bolet.*?class=\"descargas\">(\\d+)<", RegexOptions.Singleline).Groups[1].Value);
        int before = await Count();
        // A client per visitor, so the downloads reach the site together.
        var responses = await Task.WhenAll(Enumerable.Range(0, 20).Select(_ =>
            new HttpClient { BaseAddress = Site.Http.BaseAddress }.PostAsync("/Reportes.aspx/ActualizarReporte", new StringContent("{\"idReporte\": 2}", Encoding.UTF8, "application/json"))));
        foreach (var response in responses)
            response.EnsureSuccessStatusCode();
        // Each of the 20 simultaneous posts must add exactly one. A lost update between concurrent
        // requests would leave the count short.
        Assert.Equal(before + 20, await Count());
    }
}
