/*
 * Builds the scene of one named table: it creates GameObjects and components and fills the
 * inspector fields the game scripts read, and returns false for a name not in Names. Every build
 * first makes a "Prefabs" holder and deactivates it, and the chip, card, button and slot prefabs
 * are parented under it. Obj is the shared helper that names, tags, parents and positions each
 * object. The triple wheel build also registers its wheels and targets with Host, so that
 * Host.Wait fires their slot triggers.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each table from the project's scripts, with the objects and inspector values a scene
/// would hold. Art is blank: sprites, clips and prefabs are made here. Prefabs sit under an
/// inactive holder, so only their copies take part.
/// </summary>
public static class Tables
{
    /// <summary>
    /// Build checks names against this list and Host prints it in its usage line. "roulette" is
    /// reached only through the switch's default case, after this check.
    /// </summary>
    public static readonly string[] Names = { "casinowar", "betregion", "lobby", "triplewheel", "wheelofriches", "roulette" };
    /// <summary>
    /// The values are not in ascending order; BetRegionGameLogic.Start sorts the chips it finds by
    /// ChipValue into 1, 5, 25, 100.
    /// </summary>
    static readonly double[] ChipValues = { 25, 1, 100, 5 };
    /// <summary>
    /// Set at the start of each Build, before the table method runs, because every prefab helper
    /// parents to it.
    /// </summary>
    static Transform prefabs;

    public static bool Build(string table)
    {
        if (!Names.Contains(table))
        {
            return false;
        }
        prefabs = Obj("Prefabs").transform;
        // Objects under an inactive holder are inactive in the hierarchy, so Host.Find prefers a
        // copy over a prefab that has the same name.
        prefabs.gameObject.SetActive(false);
        switch (table)
        {
            case "casinowar": CasinoWar(); break;
            case "betregion": BetRegionTable(); break;
            case "lobby": Lobby(); break;
            case "triplewheel": TripleWheel(); break;
            case "wheelofriches": WheelOfRiches(); break;
            default: Roulette(); break;
        }
        return true;
    }

    /// <summary>
    /// SetParent with false keeps local values, and the position is set after parenting, so x and y
    /// are relative to the parent. With rect true the object gets a RectTransform, as the card and
    /// its rows need.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged", bool rect = false)
    {
        GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Text Label(string name, Transform parent = null)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static Sprite Blank(string name)
    {
        // Each blank sprite covers the whole 8 by 8 texture, with its pivot at the bottom left.
        Sprite sprite = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
        sprite.name = name;
        return sprite;
    }

    /// <summary>A chip prefab: an Image with a Text child.</summary>
    static Transform ChipPrefab()
    {
        // The chip's value is shown through its "Amount" Text child.
        GameObject chip = Obj("PlacedChip", prefabs);
        chip.AddComponent<Image>();
        Label("Amount", chip.transform);
        return chip.transform;
    }

    static void CasinoWar()
    {
        var logic = Obj("GameController", tag: "GameController").AddComponent<CWGameLogic>();
        // The same prefab fills both fields.
        logic.pfChipPlaced = logic.chipPlacedPrefab = ChipPrefab();
        // Sprites are named after the values in ChipValues order: "25", "1", "100", "5".
        logic.SpriteChips = ChipValues.Select(v => Blank(v.ToString())).ToList();

        Transform spots = Obj("BetRegion", tag: "BetRegion").transform;
        Transform decks = Obj("Decks").transform;
        // Out of order on purpose: Init sorts the spots by BetPos.
        foreach (int pos in new[] { 15, 9, 0, 12, 3, 6 })
        {
            // A spot sits at x = pos * 10, so Spot15 is at 150, and its deck below uses the same x
            // with y 50.
            GameObject spot = Obj("Spot" + pos, spots, pos * 10);
            spot.AddComponent<CWBetRegion>().BetPos = pos;
            spot.AddComponent<Button>();
            // Only spot 0's highlight starts enabled.
            Obj("Highlight", spot.transform).AddComponent<SpriteRenderer>().enabled = pos == 0;

            var deck = Obj(pos.ToString(), decks, pos * 10, 50).AddComponent<CWDeckRegion>();
            deck.chipsPlacement = Obj("ChipsPlacement", deck.transform).transform;
            deck.panelChipsTotal = Obj("Total", deck.transform, 0, -10);
            Label("Amount", deck.panelChipsTotal.transform);
            // Each deck's total panel starts hidden.
            deck.panelChipsTotal.SetActive(false);
        }

        Transform chips = Obj("Chips", tag: "Chips").transform;
        foreach (double value in ChipValues)
        {
            GameObject chip = Obj("Chip" + value, chips);
            chip.AddComponent<CWChip>().ChipValue = value;
            chip.AddComponent<Animator>();
        }

        foreach (MakeBets.BetType type in new[] { MakeBets.BetType.Tie, MakeBets.BetType.Bet })
        {
            // Each spot's height comes from the enum value of its bet type.
            GameObject spot = Obj(type.ToString(), null, 200, 30 * (int)type);
            var makeBets = spot.AddComponent<MakeBets>();
            makeBets.betType = type;
            makeBets.minBetLimit = 2;
            makeBets.maxBetLimit = 500;
            spot.AddComponent<Collider>();
        }

        var dealer = Obj("Dealer", null, 0, 300).AddComponent<CardDistributionScript>();
        GameObject card = Obj("Card", prefabs, rect: true);
        ((RectTransform)card.transform).rect = new Rect(0, 0, 100, 140);
        card.AddComponent<Image>();
        card.AddComponent<CardTweenScript>();
        Obj("HIghLightSprite", card.transform).AddComponent<Image>();
        dealer.cardPrefab = card;
        dealer.upperTransform = Obj("UpperRow", null, 0, 100, rect: true).transform;
        dealer.lowerTransform = Obj("LowerRow", null, 0, -100, rect: true).transform;
        dealer.distributionSpeed = 20;

        // Card sprites cut from one sheet, as a sprite atlas holds them.
        var cards = Obj("Cards").AddComponent<Cards>();
        // The 40 by 10 sheet is cut into four 10 by 10 sprites at x 0, 10, 20 and 30, named AS,
        // KH, QD and JC in that order.
        var sheet = new Texture2D(40, 10);
        Sprite[] cardSprites = new[] { "AS", "KH", "QD", "JC" }.Select((name, i) =>
        {
            Sprite sprite = Sprite.Create(sheet, new Rect(i * 10, 0, 10, 10), Vector2.zero);
            sprite.name = name;
            return sprite;
        }).ToArray();
        // The field is private, so it is set through reflection; if no field has that name,
        // GetField returns null and SetValue throws.
        typeof(Cards).GetField("cardSprites", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cards, cardSprites);

        GameObject animChip = Obj("AnimChip");
        animChip.AddComponent<Image>();
        animChip.AddComponent<ChipAnimationScript>();
    }

    static void BetRegionTable()
    {
        var logic = Obj("GameController", tag: "GameController").AddComponent<BetRegionGameLogic>();
        logic.pfChipPlaced = ChipPrefab();
        logic.maxBetLimit = 500;

        Transform chips = Obj("Chips", tag: "Chips").transform;
        foreach (double value in ChipValues)
        {
            Obj("Chip" + value, chips).AddComponent<Chip>().ChipValue = value;
        }

        Transform table = Obj("Table").transform;
        foreach (string name in new[] { "Player", "Banker", "Tie" })
        {
            // childCount grows as each spot is added, so Player, Banker and Tie land at x 0, 100
            // and 200.
            GameObject spot = Obj(name, table, table.childCount * 100);
            spot.AddComponent<BetRegion>();
            spot.AddComponent<Button>();
        }
    }

    /// <summary>
    /// Both lobby buttons get an Image, a Button, a CategoryBtnScript and a "Label" Text child,
    /// which LobbyScript's CreateButton finds with GetComponentInChildren.
    /// </summary>
    static GameObject ButtonPrefab(string name)
    {
        GameObject button = Obj(name, prefabs);
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        button.AddComponent<CategoryBtnScript>();
        Label("Label", button.transform);
        return button;
    }

    static void Lobby()
    {
        var lobby = Obj("Lobby").AddComponent<LobbyScript>();
        lobby.categories = new[]
        {
            new CategoryInfo { name = "Cards", games = new[] { "CasinoWar", "BetTable" } },
            new CategoryInfo { name = "Wheels", games = new[] { "Roulette", "TripleWheel", "WheelOfRiches" } },
        };
        lobby.categoryBtnPrefab = ButtonPrefab("CategoryButton");
        lobby.gameBtnPrefab = ButtonPrefab("GameButton");
        lobby.categoryParent = Obj("Categories").transform;
        lobby.gameMenuParent = Obj("GameMenu").transform;
    }

    /// <summary>A wheel of 10 slots named 0 to 9, each with a Collider.</summary>
    static Transform Wheel(string name)
    {
        Transform wheel = Obj(name).transform;
        for (int i = 0; i < 10; i++)
        {
            // Slots 0 to 9 are created in order, so the child index equals the slot number, which
            // Host.SlotUnderTarget relies on.
            Obj(i.ToString(), wheel).AddComponent<Collider>();
        }
        return wheel;
    }

    static void TripleWheel()
    {
        var logic = Obj("GameController", tag: "GameController").AddComponent<TripleWheelGameLogic>();
        logic.StopSpeed = 1;
        logic.m_gOuterWheel = Wheel("OuterWheel");
        logic.m_gInner1Wheel = Wheel("Inner1Wheel");
        logic.m_gInner0Wheel = Wheel("Inner0Wheel");
        GameObject outer = Obj("outertarget");
        outer.AddComponent<OuterWheel>();
        GameObject inner1 = Obj("inner1target");
        inner1.AddComponent<Inner1Wheel>();
        GameObject inner0 = Obj("inner0target");
        inner0.AddComponent<Inner0Wheel>();
        // Pairing each wheel with its target object lets Host.Wait send that target the slot now
        // under it.
        Host.AddWheel(logic.m_gOuterWheel, outer);
        Host.AddWheel(logic.m_gInner1Wheel, inner1);
        Host.AddWheel(logic.m_gInner0Wheel, inner0);
        logic.otherScript = Obj("Atlas");
        logic.otherScript.AddComponent<BingoAtlas>();
        logic.m_gResultAnimation = Obj("Result");
        logic.TextResult = Label("Digits", logic.m_gResultAnimation.transform);
        logic.spinButton = Obj("Spin");
        logic.spinButton.AddComponent<Button>();

        var labels = Obj("BetNumbers").AddComponent<ChangeBetPositions>();
        // Ten labels, Number0 to Number9, are created under BetNumbers.
        labels.lblContents = Enumerable.Range(0, 10).Select(i => Label("Number" + i, labels.transform)).ToArray();

        Obj("TicketZone").AddComponent<StartTriggering>();
        GameObject ticket = Obj("Ticket", null, 50, 20, "Ticket");
        // The ticket is tagged "Ticket", placed at (50, 20) and turned 30 degrees about z.
        ticket.transform.localEulerAngles = new Vector3(0, 0, 30);
        ticket.AddComponent<Collider>();
    }

    static void WheelOfRiches()
    {
        var logic = Obj("GameController", tag: "GameController").AddComponent<WheelOfRichesLogic>();
        logic.maxTotalBetLimit = 1000;
        logic.chipPlacedPrefab = ChipPrefab();
        logic.totalBetLabel = Label("TotalBet");
        logic.winLabel = Label("Win");
        logic.alertPanel = Obj("Alert");
        logic.alertText = Label("Message", logic.alertPanel.transform);
        logic.alertPanel.SetActive(false);

        Transform numbers = Obj("Numbers").transform;
        for (int n = 0; n <= 36; n++)
        {
            var spot = Region(n.ToString(), numbers, n * 10, WheelOfRichesBetRegion.BetType.STRAIGHT, 100);
            // Zero has no color. Other numbers cycle through enum values 1 to 4 using (n - 1) % 4
            // + 1: 1 gives 1, 4 gives 4 and 5 gives 1 again.
            spot.betColor = n == 0 ? WheelOfRichesBetRegion.NumberColor.NONE : (WheelOfRichesBetRegion.NumberColor)((n - 1) % 4 + 1);
        }
        // Outside spots are named 37 (RED) to 44 (NINETEEN_TO_THIRTYSIX), since Awake parses the name.
        Transform outside = Obj("Outside", null, 0, 50).transform;
        for (int i = 1; i <= 8; i++)
        {
            // The eight outside spots sit 40 apart from x 40 to 320, with a limit of 500, and
            // OtherType values 1 to 8 in order.
            Region((36 + i).ToString(), outside, i * 40, WheelOfRichesBetRegion.BetType.OTHER, 500).otherType = (WheelOfRichesBetRegion.OtherType)i;
        }

        GameObject bonusObject = Obj("Bonus");
        bonusObject.AddComponent<AudioSource>().clip = new AudioClip { name = "ReelSpin" };
        var bonus = bonusObject.AddComponent<WheelOfRichesBonusLogic>();
        bonus.btnBonus = Obj("BonusButton").AddComponent<Button>();
        // The bonus button and the slot machine both start hidden.
        bonus.btnBonus.gameObject.SetActive(false);
        bonus.slotMachine = Obj("SlotMachine", null, 0, -200);
        bonus.reel = Obj("Reel", bonus.slotMachine.transform).transform;
        bonus.screenText = Obj("Screen", bonus.slotMachine.transform).AddComponent<Image>();
        bonus.multiplierText = Obj("Multiplier", bonus.slotMachine.transform).AddComponent<Image>();
        bonus.slotMachine.SetActive(false);
        bonus.pfSlot = Obj("Slot", prefabs);
        Obj("Icon", bonus.pfSlot.transform).AddComponent<Image>();
        // Eight multiplier sprites are made, named x1 to x8.
        bonus.multiplierSprites = Enumerable.Range(1, 8).Select(i => Blank("x" + i)).ToArray();
    }

    static WheelOfRichesBetRegion Region(string name, Transform parent, float x, WheelOfRichesBetRegion.BetType type, int maxBet)
    {
        GameObject spot = Obj(name, parent, x);
        spot.AddComponent<Button>();
        var region = spot.AddComponent<WheelOfRichesBetRegion>();
        region.betType = type;
        region.maxBetLimit = maxBet;
        return region;
    }

    static void Roulette()
    {
        GameObject resultsObject = Obj("Roulette");
        resultsObject.AddComponent<AudioSource>();
        var results = resultsObject.AddComponent<SpAmShowResultsTimer>();
        results.resultsAnim = Obj("ResultEffect", prefabs).transform;
        results.numParent = Obj("Numbers").transform;
        // This makes 38 spots, 0 to 36 and "00" for i = 37, in rows of 12; for example, i = 37
        // gives x 10 and y 30.
        for (int i = 0; i <= 37; i++)
        {
            string name = i == 37 ? "00" : i.ToString();
            Obj(name, results.numParent, i % 12 * 10, i / 12 * 10).AddComponent<SpAmAllBetsTimer>();
            // Each spot gets a clip with the same name under "AudioClips", and Resources.LoadAll
            // returns them in this order.
            Resources.Add("AudioClips", new AudioClip { name = name });
        }
        results.resultsLabel = Label("ResultLabel");
        Obj("BetRegion");
    }
}
