/*
 * Checks the Imagenes page filters (text, month, year), the year list and its paging. Page 1 ends
 * at "Imagen 6" and page 2 starts at "Imagen 7".
 */
namespace Nortevo.Tests;

public class ImagenesTests
{
    [Theory]
    [InlineData("textoBusqueda=lluvias", "Mapa de lluvias", "Mapa de costas")]
    [InlineData("mesBusqueda=3", "Mapa de lluvias,Mapa de costas", "Censo")]
    [InlineData("anioBusqueda=2024", "Mapa de costas,Censo", "Mapa de lluvias")]
    public async Task EachFilterShowsOnlyTheMatchingImages(string query, string shown, string hidden)
    {
        var html = await Site.Get("/Imagenes.aspx?" + query);
        Assert.All(shown.Split(','), title => Assert.Contains("<h3>" + title + "</h3>", html));
        Assert.DoesNotContain("<h3>" + hidden + "</h3>", html);
        // The page links must keep the filter query, with its ampersand HTML-encoded as &amp;.
        Assert.Contains("<a href=\"Imagenes.aspx?" + query + "&amp;page=1\">1</a>", html);
    }

    [Fact]
    public async Task TheYearsAreListedOnceInOrderAndTheSecondPageShowsTheRest()
    {
        var first = await Site.Get("/Imagenes.aspx");
        // The years must appear once each, in ascending order, and close the select. For example,
        // 2024 may appear only once even though two images carry it.
        Assert.Contains("<option value=\"2022\">2022</option><option value=\"2023\">2023</option><option value=\"2024\">2024</option></select>", first);
        Assert.Contains("<h3>Imagen 6</h3>", first);
        Assert.DoesNotContain("<h3>Imagen 7</h3>", first);
        var second = await Site.Get("/Imagenes.aspx?page=2");
        Assert.Contains("<h3>Imagen 7</h3><p>Otra</p><p>Fecha no disponible</p>", second);
        Assert.DoesNotContain("<h3>Imagen 6</h3>", second);
    }
}
