/*
 * Checks the Cards script in the casinowar scene: how many cards each dealing round leaves on the
 * two rows and where they sit, and the lookup of card sprites and cut-out textures by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Table;

public class CardsTests
{
    public CardsTests()
    {
        Build("casinowar");
    }

    static int Dealt()
    {
        return Children("UpperRow").Length + Children("LowerRow").Length;
    }

    [Fact]
    public void EachRoundDealsItsCountAlternatelyToItsSlots()
    {
        // Round and RoundOne each leave four cards dealt. Rounds Two to Five then add 8, 12, 16
        // and 10, for 50 in all.
        Do("send Dealer RoundFuntion", "wait 2.5");
        Assert.Equal(4, Dealt());
        Do("send Dealer RoundOneFuntion", "wait 1");
        Assert.Equal(4, Dealt());

        foreach ((string round, int count) in new[] { ("Two", 12), ("Three", 24), ("Four", 40), ("Five", 50) })
        {
            Do("send Dealer Round" + round + "Funtion", "wait 6.5");
            Assert.Equal(count, Dealt());
        }

        // Each pair of cards shares a column: card 2k-1 on the upper row, card 2k below it, at x = 100 (k - 1).
        foreach (string row in new[] { "UpperRow", "LowerRow" })
        {
            Transform[] cards = Children(row);
            Assert.Equal(25, cards.Length);
            Assert.Equal(Enumerable.Range(0, 25).Select(k => new Vector3(100 * k, 100, 0)), cards.Select(c => c.localPosition));
            // Every dealt card's highlight child is left inactive.
            Assert.All(cards, c => Assert.False(c.Find("HIghLightSprite").gameObject.activeSelf));
        }
    }

    [Fact]
    public void SpriteAndItsTextureByName()
    {
        var cards = Get<Cards>("Cards");
        Sprite king = cards.GetSpriteOfName("KH");
        Assert.Equal("KH", king.name);
        Assert.Null(cards.GetSpriteOfName("ZZ"));

        // The sheet's pixel (x, y) is coloured (x, y); KH is the second 10 x 10 card on it.
        Texture2D sheet = king.texture;
        // Index i maps to x = i % width and y = i / width, so each pixel's red and green hold its
        // own coordinates.
        sheet.SetPixels(Enumerable.Range(0, sheet.width * sheet.height).Select(i => new Color(i % sheet.width, i / sheet.width, 0, 1)).ToArray());

        Texture2D texture = cards.GetTextureOfName("KH");
        Assert.Equal((10, 10), (texture.width, texture.height));
        Color[] pixels = texture.GetPixels(0, 0, 10, 10);
        // The first pixel is sheet (10, 0) and pixel 99 is (10 + 9, 9), so the card is read row by
        // row starting at x = 10.
        Assert.Equal(new Color(10, 0, 0, 1), pixels[0]);
        Assert.Equal(new Color(19, 9, 0, 1), pixels[99]);
    }
}
