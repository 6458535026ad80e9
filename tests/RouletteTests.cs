/*
 * Tests the roulette result display and the chip animation through Table. ShowNumber must set the
 * label, the preview text, the effect position and the clip. ClearBet must undo all of them. The
 * chip must travel and then be destroyed.
 */
using UnityEngine;
using Xunit;
using static Table;

public class RouletteTests
{
    /// <summary>
    /// Number 37 maps to the spot, the label and the clip named 00.
    /// </summary>
    [Theory]
    [InlineData(3, "3", " 3", "<color=#ff0000ff>3</color>\n")]
    [InlineData(2, "2", " 2", "     2\n")]
    [InlineData(0, "0", "0", "         0\n")]
    [InlineData(37, "00", " 00", "         00\n")]
    public void NumberIsShownWithItsEffectAndClip(int number, string spot, string label, string preview)
    {
        Build("roulette");
        Do("send Roulette ShowNumber " + number + " x 0");

        Assert.Equal(label, Text("ResultLabel"));
        Assert.Equal(preview, Get<SpAmShowResultsTimer>("Roulette").previewsResult);
        Assert.Equal(Host.Find("Numbers/" + spot).transform.position, Host.Find("BetRegion/ResultEffect").transform.position);
        Assert.Equal(spot, Get<AudioSource>("Roulette").clip.name);
        Assert.True(Get<AudioSource>("Roulette").isPlaying);
    }

    [Fact]
    public void ClearRemovesEveryEffectAndTheLabel()
    {
        Build("roulette");
        Do("send Roulette ShowNumber 5 x 0", "send Roulette ShowNumber 8 x 0", "send Roulette ClearBet");
        Assert.Empty(Children("BetRegion"));
        Assert.Equal("", Text("ResultLabel"));
    }

    [Fact]
    public void ChipMovesToItsDestinationInHalfASecondThenGoes()
    {
        Build("casinowar");
        GameObject chip = Host.Find("AnimChip");
        Do("send AnimChip playChipAnimation 0,0,0 100,0,0", "wait 0.25");
        Assert.InRange(chip.transform.position.x, 45f, 55f);

        Do("wait 0.2");
        // Assert.True on a GameObject uses Unity's overloaded bool conversion, which turns false
        // once the object is destroyed. At 0.45 s the chip still exists, and by 0.55 s it is gone.
        Assert.True(chip);
        Do("wait 0.1");
        Assert.False(chip);
    }
}
