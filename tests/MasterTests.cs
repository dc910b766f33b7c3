/*
 * Checks that the site's banner list shows each banner except the one titled "P".
 */
namespace Nortevo.Tests;

public class MasterTests
{
    [Fact]
    public async Task EveryPageShowsTheBannersWhoseTitleIsNotP()
    {
        var html = await Site.Get("/");
        Assert.Contains("<li class=\"banner\">Banner Observatorio</li>", html);
        Assert.Contains("<li class=\"banner\">Banner Academia</li>", html);
        Assert.DoesNotContain("<li class=\"banner\">P</li>", html);
    }
}
