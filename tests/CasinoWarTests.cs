/*
 * Exercises the casinowar scene through scripted commands: which spot is highlighted, how chips
 * stack and total on the selected spot, removal by right click or a long touch, the chip hover
 * animator flag, and the chip that MakeBets places.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Table;

public class CasinoWarTests
{
    public CasinoWarTests()
    {
        Build("casinowar");
    }

    /// <summary>
    /// A spot counts as selected when the SpriteRenderer on its Highlight child is enabled.
    /// </summary>
    static bool Lit(string spot)
    {
        return Get<SpriteRenderer>(spot + "/Highlight").enabled;
    }

    static string[] ChipSprites(string deck)
    {
        return Children("Decks/" + deck + "/ChipsPlacement").Select(c => c.GetComponent<Image>().sprite.name).ToArray();
    }

    [Fact]
    public void StartSelectsSpotNineAndPutsOutTheLowestSpot()
    {
        Assert.True(Lit("Spot9"));
        Assert.False(Lit("Spot0"));
    }

    [Fact]
    public void ClickedSpotTakesTheHighlight()
    {
        Do("send Spot3 OnClicked");
        Assert.True(Lit("Spot3"));
        Assert.False(Lit("Spot9"));
    }

    [Fact]
    public void ChipGoesOnSelectedSpotAsAStackFromTheTotal()
    {
        // Spot 9 is selected from the start, so every chip goes there. The stack is ordered
        // largest first whatever the click order, rises 3 units per chip from y = 50, and totals 1
        // + 25 + 5 + 100 + 5 = 136.
        Do("send Chip1 OnClicked", "send Chip25 OnClicked", "send Chip5 OnClicked", "send Chip100 OnClicked", "send Chip5 OnClicked");

        Assert.Equal(new[] { "100", "25", "5", "5", "1" }, ChipSprites("9"));
        Assert.Equal(new[] { 50f, 53f, 56f, 59f, 62f }, Children("Decks/9/ChipsPlacement").Select(c => c.position.y));
        Assert.Equal("136", Text("Decks/9/Total/Amount"));
        Assert.Empty(ChipSprites("3"));
    }

    [Fact]
    public void RightClickRemovesTheLastBetAndTheEmptySpotHidesItsTotal()
    {
        // The right click removes the 5, which was the bet placed last.
        Do("send Chip25 OnClicked", "send Chip5 OnClicked", "send Spot9 OnRightClicked");
        Assert.Equal(new[] { "25" }, ChipSprites("9"));
        Assert.Equal("25", Text("Decks/9/Total/Amount"));

        Do("send Spot9 OnRightClicked");
        Assert.Empty(ChipSprites("9"));
        Assert.False(Host.Find("Decks/9/Total").activeSelf);
    }

    [Fact]
    public void RemovingFromASpotWithNoBetChangesNothing()
    {
        Do("send Chip5 OnClicked", "send Spot3 OnRightClicked");
        Assert.Equal(new[] { "5" }, ChipSprites("9"));
        Assert.Empty(ChipSprites("3"));
    }

    [Fact]
    public void LongTouchTurnsAClickIntoARemovalUntilTheTouchEnds()
    {
        // Held only 0.3 s, the click still acts as an ordinary selection and removes nothing.
        Do("send Chip25 OnClicked", "send Chip1 OnClicked", "touch down", "wait 0.3", "send Spot9 OnClicked");
        Assert.Equal(new[] { "25", "1" }, ChipSprites("9"));

        // Once the touch has been held 0.6 s, the click removes the last bet, the 1.
        Do("wait 0.3", "send Spot9 OnClicked");
        Assert.Equal(new[] { "25" }, ChipSprites("9"));

        // After the touch ends, a click selects a spot again.
        Do("touch up", "wait 0.1", "send Spot3 OnClicked");
        Assert.Equal(new[] { "25" }, ChipSprites("9"));
        Assert.True(Lit("Spot3"));
    }

    [Fact]
    public void ChipHoverSetsTheAnimator()
    {
        Do("send Chip25 OnMouseHover true");
        Assert.True(Get<Animator>("Chip25").GetBool("MouseHover"));
        Do("send Chip25 OnMouseHover false");
        Assert.False(Get<Animator>("Chip25").GetBool("MouseHover"));
    }

    [Fact]
    public void MakeBetsPlacesItsChipAtItsColliderUnderBetRegion()
    {
        Do("send Bet OnClick");
        Transform chip = Host.Find("BetRegion/PlacedChip").transform;
        Assert.Equal(Host.Find("Bet").transform.position, chip.position);
        Assert.Equal("0", chip.GetComponentInChildren<Text>().text);
    }
}
