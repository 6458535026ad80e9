/*
 * Tests the lobby's category buttons by sending CategoryBtnClicked and then reading which category
 * images are enabled and which game titles fill the menu. xUnit creates a new instance for each
 * test, so the constructor rebuilds the lobby every time.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;
using static Table;

public class LobbyTests
{
    public LobbyTests()
    {
        Build("lobby");
    }

    static string[] Lit()
    {
        return Children("Categories").Where(c => c.GetComponent<Image>().enabled).Select(c => c.name).ToArray();
    }

    static string[] Menu()
    {
        // Only active menu entries are read, because Children skips inactive ones.
        return Children("GameMenu").Select(c => c.GetComponentInChildren<Text>().text).ToArray();
    }

    [Fact]
    public void CategoryClickLightsItAloneAndShowsItsGames()
    {
        Assert.Empty(Lit());
        Do("send Wheels CategoryBtnClicked");
        Assert.Equal(new[] { "Wheels" }, Lit());
        Assert.Equal(new[] { "Roulette", "TripleWheel", "WheelOfRiches" }, Menu());
    }

    [Fact]
    public void AnotherCategoryReplacesTheMenuAndMovesTheLight()
    {
        Do("send Wheels CategoryBtnClicked", "send Cards CategoryBtnClicked");
        Assert.Equal(new[] { "Cards" }, Lit());
        Assert.Equal(new[] { "CasinoWar", "BetTable" }, Menu());
    }
}
