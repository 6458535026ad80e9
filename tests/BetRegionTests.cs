/*
 * Drives the betregion scene through the Table helpers and checks each spot's BetRegion total and
 * how many chip objects sit under it: placing, the single-chip display, removal, the spot limit
 * and the floor at zero.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;
using static Table;

public class BetRegionTests
{
    public BetRegionTests()
    {
        Build("betregion");
    }

    static double Total(string spot)
    {
        return Get<BetRegion>(spot).BetInfo.totalBetPlaced;
    }

    /// <summary>
    /// Each child transform of a spot is counted as one placed chip.
    /// </summary>
    static int Chips(string spot)
    {
        return Children(spot).Length;
    }

    [Fact]
    public void ClickPlacesTheSelectedChipAsAStackFromTheTotal()
    {
        // With no chip selected yet, a click places nothing.
        Do("send Player OnClick");
        Assert.Equal(0, Total("Player"));

        // 25 + 25 + 5 = 55, one chip object for each placement.
        Do("send Chip25 OnClicked", "send Player OnClick", "send Player OnClick", "send Chip5 OnClicked", "send Player OnClick");
        Assert.Equal(55, Total("Player"));
        Assert.Equal(3, Chips("Player"));
    }

    [Fact]
    public void SingleChipModeShowsTheTotalOnOneChip()
    {
        Get<BetRegionGameLogic>("GameController").MultipleChipsOnBetRegion = false;
        Do("send Chip25 OnClicked", "send Banker OnClick", "send Banker OnClick");
        Assert.Equal(1, Chips("Banker"));
        Assert.Equal("50", Text("Banker/PlacedChip/Amount"));
    }

    [Fact]
    public void RightClickAndLongTouchRemoveTheSelectedChip()
    {
        Do("send Chip25 OnClicked", "send Tie OnClick", "send Tie OnClick", "send Tie OnClick", "send Tie OnRightClick");
        Assert.Equal(50, Total("Tie"));

        // Held 0.6 s, the click removes the selected 25 instead of adding it: 50 - 25 = 25, and
        // the stack drops from two chips to one.
        Do("touch down", "wait 0.6", "send Tie OnClick", "touch up", "wait 0.1");
        Assert.Equal(25, Total("Tie"));
        Assert.Equal(1, Chips("Tie"));

        Do("send Tie OnClick");
        Assert.Equal(50, Total("Tie"));
    }

    [Fact]
    public void SpotLimitRefusesAChipThatWouldPassIt()
    {
        Do("send Chip100 OnClicked");
        // The sixth 100 would bring the total to 600 and is refused, which leaves 500 on five
        // chips.
        for (int i = 0; i < 6; i++)
        {
            Do("send Banker OnClick");
        }
        Assert.Equal(500, Total("Banker"));
        Assert.Equal(5, Chips("Banker"));
    }

    [Fact]
    public void RemovalStopsAtZero()
    {
        // Taking the selected 25 from a total of 5 clears the spot to 0. The second right click,
        // on the empty spot, changes nothing.
        Do("send Chip5 OnClicked", "send Player OnClick", "send Chip25 OnClicked", "send Player OnRightClick", "send Player OnRightClick");
        Assert.Equal(0, Total("Player"));
        Assert.Equal(0, Chips("Player"));
    }
}
