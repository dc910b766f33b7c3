/*
 * Checks that the DataAcademy page nests courses and tools under their categories, and that a text
 * search keeps only the matching course and its category.
 */
namespace Nortevo.Tests;

public class DataAcademyTests
{
    [Fact]
    public async Task DataAcademyListsCategoriesCoursesAndTools()
    {
        // The line endings are removed because `.*` in the patterns below does not cross newlines.
        // Without this it could not span from a category heading to its course and tool.
        var html = (await Site.Get("/DataAcademy.aspx")).ReplaceLineEndings("");
        Assert.Matches("<h2>Programaci.*<h3>Python b.*<li class=\"herramienta\">Jupyter</li>", html);
        Assert.Matches("<h2>Estad.*<h3>R avanzado</h3>.*<li class=\"herramienta\">RStudio</li>", html);
    }

    [Fact]
    public async Task TheSearchKeepsOnlyTheMatchingCourseAndItsCategory()
    {
        var html = await Site.Get("/DataAcademy.aspx?textoBusqueda=bucles");
        Assert.Contains("<h3>Python b", html);
        Assert.DoesNotContain("R avanzado", html);
        Assert.DoesNotContain("<h2>Estad", html);
    }
}
