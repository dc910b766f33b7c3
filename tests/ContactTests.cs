/*
 * Checks that the Contact page renders the API's thematic tree as nested HTML lists.
 */
namespace Nortevo.Tests;

public class ContactTests
{
    [Fact]
    public async Task ContactListsTheThematicTreeOfTheApi()
    {
        var html = await Site.Get("/Contact.aspx");
        Assert.Contains("<ul><li>Cuentas nacionales</li></ul>", html);
        Assert.Contains("<li>Ambientales</li>", html);
    }
}
