/*
 * Tests chip placement on the wheel of riches table. SelectChip chooses a value, each OnClick on a
 * spot places it, and the spot's PlacedChip text and the TotalBet label show the running amounts.
 * Other tests cover the spot and table limits, the order of the refusal alerts, removal by right
 * click or long touch, hover highlighting of outside spots, and the bonus reel's spin, payout and
 * reset.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Table;

public class WheelOfRichesTests
{
    readonly WheelOfRichesLogic logic;

    public WheelOfRichesTests()
    {
        Build("wheelofriches");
        logic = Get<WheelOfRichesLogic>("GameController");
    }

    static string Alert()
    {
        return Host.Find("Alert").activeSelf ? Text("Alert/Message") : "";
    }

    static string SpotChip(string spot)
    {
        Transform chip = Host.Find(spot).transform.Find("PlacedChip");
        return chip ? chip.GetComponentInChildren<Text>().text : null;
    }

    [Fact]
    public void ClickAddsTheChipUpToTheSpotLimit()
    {
        // Two 25 chips on spot 5 make 50 and one on spot 37 makes 25, so the total is 75.
        Do("send GameController SelectChip 25", "send 5 OnClick", "send 5 OnClick", "send 37 OnClick");
        Assert.Equal("50", SpotChip("5"));
        Assert.Equal("25", SpotChip("37"));
        Assert.Equal("75", Text("TotalBet"));

        // Two more clicks bring spot 5 to 100. The third is refused with the spot alert, so the
        // total grows only by the accepted 50, to 125.
        Do("send 5 OnClick", "send 5 OnClick", "send 5 OnClick");
        Assert.Equal("100", SpotChip("5"));
        Assert.Equal("Max bet limit of this spot reached", Alert());
        Assert.Equal("125", Text("TotalBet"));
    }

    [Fact]
    public void ClickChecksRunInOrderEachWithItsAlert()
    {
        // All blocking flags start set. Each step clears one flag and expects the alert of the
        // next check, so the checks must run in this order.
        logic.isWheelRotating = logic.IsRefreshChips = logic.IsRebet = true;
        logic.IsReady = false;
        // Once the wheel stops, a click while IsReady is false is refused with an empty alert. The
        // last step, with no chip selected, still places nothing.
        var steps = new (Action clear, string alert)[]
        {
            (() => { }, "Please Wait!"),
            (() => logic.isWheelRotating = false, ""),
            (() => logic.IsReady = true, "Accept Refresh Amount"),
            (() => logic.IsRefreshChips = false, "Please click on Rebet button"),
            (() => logic.IsRebet = false, "Please select a Chip before placing bets!"),
        };
        foreach ((Action clear, string alert) in steps)
        {
            clear();
            logic.ShowAlert("", false);
            Do("send 5 OnClick");
            Assert.Equal(alert, Alert());
        }
        Assert.Null(SpotChip("5"));
    }

    [Fact]
    public void TableLimitRefusesFurtherChips()
    {
        // With a limit of 50, two 25 chips fill the table, so the click on spot 7 is refused.
        logic.maxTotalBetLimit = 50;
        Do("send GameController SelectChip 25", "send 5 OnClick", "send 6 OnClick", "send 7 OnClick");
        Assert.Equal("Total Max Bet limit reached", Alert());
        Assert.Null(SpotChip("7"));
        Assert.Equal("50", Text("TotalBet"));
    }

    [Fact]
    public void RightClickAndLongTouchRemoveTheLastChip()
    {
        // Spot 5 holds 25 + 5 + 5 = 35. A right click removes the last chip, a 5, leaving 30.
        Do("send GameController SelectChip 25", "send 5 OnClick", "send GameController SelectChip 5", "send 5 OnClick", "send 5 OnClick");
        Do("right 5");
        Assert.Equal("30", SpotChip("5"));

        // Clicks made after the touch has been held for 0.6 s remove chips instead of adding them.
        // Two such clicks remove the 5 and the 25, which empties the spot and the total.
        Do("touch down", "wait 0.6", "send 5 OnClick", "send 5 OnClick", "touch up", "wait 0.1");
        Assert.Null(SpotChip("5"));
        Assert.Equal("0", Text("TotalBet"));
    }

    [Fact]
    public void RemovalOnAnEmptySpotLeavesItAlone()
    {
        // Removing from spot 6, which holds no chip, must leave spot 5's 25 in place.
        Do("send GameController SelectChip 25", "send 5 OnClick", "right 6");
        Assert.Null(SpotChip("6"));
        Assert.Equal("25", Text("TotalBet"));
    }

    /// <summary>
    /// otherType selects covers[otherType - 1]: the four colours, then even, odd, 1 to 18 and 19 to
    /// 36. For example, spot 41 (type 5) should light 2, 4, and so on up to 36.
    /// </summary>
    [Theory]
    [InlineData("37", 1)]
    [InlineData("38", 2)]
    [InlineData("39", 3)]
    [InlineData("40", 4)]
    [InlineData("41", 5)]
    [InlineData("42", 6)]
    [InlineData("43", 7)]
    [InlineData("44", 8)]
    public void HoverOnAnOutsideSpotLightsTheNumbersItCovers(string spot, int otherType)
    {
        // The table colours number n (1 to 36) with colour (n - 1) % 4 + 1: RED, CYAN, YELLOW, PINK.
        Func<int, bool>[] covers =
        {
            n => n > 0 && (n - 1) % 4 == 0, n => n > 0 && (n - 1) % 4 == 1, n => n > 0 && (n - 1) % 4 == 2, n => n > 0 && (n - 1) % 4 == 3,
            n => n > 0 && n % 2 == 0, n => n % 2 == 1, n => n > 0 && n <= 18, n => n > 18,
        };
        Func<int[]> lit = () => Enumerable.Range(0, 37).Where(n => Get<Button>("Numbers/" + n).isPointerInside).ToArray();

        Do("enter " + spot);
        Assert.Equal(Enumerable.Range(0, 37).Where(covers[otherType - 1]), lit());
        Do("exit " + spot);
        Assert.Empty(lit());
    }

    [Fact]
    public void BonusReelSpinsToTheBonusThenPaysAndResets()
    {
        Transform reel = Host.Find("Reel").transform;
        logic.winAmount = 150;
        // Two rounds, with bonuses x3 and x4, show that the reel returns to its start and can spin
        // again.
        for (int bonus = 0; bonus < 2; bonus++)
        {
            Do("send Bonus SetBonusValue x" + (bonus + 3), "send Bonus ActivateBonus true");
            Transform[] slots = Children("Reel");
            Assert.Equal(20, slots.Length);
            // The last of the 20 slots carries the chosen bonus sprite.
            Assert.Equal("x" + (bonus + 3), slots[19].GetComponentInChildren<Image>().sprite.name);
            Vector3 start = reel.position;

            Do("send Bonus BonusSpin", "wait 1");
            Assert.False(Host.Find("BonusButton").activeSelf);
            Assert.True(Get<AudioSource>("Bonus").isPlaying && Get<AudioSource>("Bonus").loop);

            // The first spin stops near 2.1 s, the second (from speed 0) near 2.9 s; each pays 2 s later.
            Do("wait 2.5");
            // After 3.5 s the reel rests at local y -1895, its sound has stopped, and nothing has
            // been paid yet.
            Assert.Equal(-1895f, reel.localPosition.y);
            Assert.False(Get<AudioSource>("Bonus").isPlaying);
            Assert.Equal("", Text("Win"));

            Do("wait 2");
            Assert.Equal("150", Text("Win"));
            Assert.Equal(start, reel.position);
            Host.Find("Win").GetComponent<Text>().text = "";
        }
    }
}
