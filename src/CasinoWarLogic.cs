/*
 * Central Casino War state: the selected bet spot, the sorted chip set, the running total and
 * which spots hold bets. A chip click places its value on the selected spot. AddBet records the
 * spot once in betsPlaced and forwards the amount to the deck region whose array index equals the
 * spot's BetPos. Removal peeks at that deck's stack of amounts and undoes the most recent one.
 * Init must run before any chip or region click because it fills betRegions and chips, and
 * DeckRegions is filled by an override of OnDeckRegionCreated such as CWGameLogic's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class CasinoWarLogic : MonoBehaviour
{
    public Transform chipPlacedPrefab;
    double chipamt;
    public List<Sprite> SpriteChips;
    protected List<CWBetRegion> betsPlaced;
    protected double totalBetPlaced;

    public Transform pfChipPlaced;
    public bool MultipleChipsOnBetRegion = true;
    public Vector3 ChipScale = Vector3.one;

    private CWChip[] chips;

    protected CWDeckRegion[] DeckRegions;

    protected Dictionary<int, CWDeckRegion> dictDeckPositions;
    protected double minBetLimit = 2;
    private double maxBetLimit = 25000;
    protected Dictionary<string, Sprite> dictCards;
    /// <summary>
    /// Starts at 0, not -1, so the first SelectBetRegion call hides the sprite of betRegions[0]
    /// before showing the new one.
    /// </summary>
    int iBetRegionSelected;
    protected CWBetRegion[] betRegions;
    private Vector3 chipPos = Vector3.zero;

    public CWBetRegion BetRegionSelected
    {
        get { return iBetRegionSelected != -1 ? betRegions[iBetRegionSelected] : null; }
    }

    void Awake()
    {
        betsPlaced = new List<CWBetRegion>();
    }

    // Use this for initialization
    void Start()
    {
    }

    public void Init()
    {
        betRegions = GameObject.FindWithTag("BetRegion").GetComponentsInChildren<CWBetRegion>();
        // Sorted by BetPos. SelectBetRegion still searches by value with FindIndex, so selection
        // does not depend on this order.
        Array.Sort(betRegions, delegate (CWBetRegion script1, CWBetRegion script2) {
            return script1.BetPos.CompareTo(script2.BetPos);
        });
        SelectBetRegion(9);

        chips = GameObject.FindWithTag("Chips").GetComponentsInChildren<CWChip>();
        // CWDeckRegion.FindChips relies on these ascending chip values when it scans from the end
        // for the largest chip.
        Array.Sort(chips, delegate (CWChip script1, CWChip script2) {
            return script1.ChipValue.CompareTo(script2.ChipValue);
        });
    }

    public void OnChipClicked(double chipValue)
    {
        PlaceBet(BetRegionSelected, chipValue);
    }

    public void PlaceBet(CWBetRegion bet, double betAmt)
    {
        AddBet(bet, betAmt);
    }

    protected void AddBet(CWBetRegion bet, double betAmt)
    {
        if (!betsPlaced.Contains(bet))
        {
            betsPlaced.Add(bet);
        }

        AddBetOnDeck(bet.BetPos, betAmt);
    }

    protected void AddBetOnDeck(int betPos, double betAmt)
    {
        totalBetPlaced += betAmt;
        CWDeckRegion deck = DeckRegions[betPos];
        deck.OnBetAdded(betAmt);
    }

    void UpdateChips(double betamt)
    {
        chipamt += betamt;
    }

    public void placeBet1(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {

        // CheckForOverrideBet returns true when chipamt is above 1, so the labelled chip is
        // created only for amounts of 1 or less.
        if (!CheckForOverrideBet(_betPos, _betType, chipamt, _maxBet))
        {


            Transform chipPlaced = Instantiate(chipPlacedPrefab);
            chipPlaced.parent = GameObject.Find("BetRegion").transform;
            chipPlaced.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            chipPlaced.position = _betCollider.bounds.center;
            chipPlaced.localEulerAngles = Vector3.zero;
            Debug.Log("betamt is:" + chipamt);
            Text chipText = chipPlaced.GetComponentInChildren<Text>();
            chipText.text = chipamt.ToString();
        }


    }

    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        if (chipamt > 1)
        {
            return true;
        }
        return false;
    }

    public double[] GetChipsValue()
    {
        return chips.Select(x => x.ChipValue).ToArray();
    }

    public void RemoveLastBet(CWBetRegion bet)
    {
        if (betsPlaced.Contains(bet))
        {
            // Only spots listed in betsPlaced reach this point, and the amount undone is the
            // deck's most recent one.
            RemoveBet(bet, DeckRegions[bet.BetPos].DeckInfo.betsStack.Peek());
        }
    }

    private void RemoveBet(CWBetRegion bet, double betAmt)
    {
        totalBetPlaced -= betAmt;
        CWDeckRegion deck = DeckRegions[bet.BetPos];
        deck.OnBetRemoved(betAmt);

        // Once the deck's total reaches 0 the spot leaves betsPlaced, so a further RemoveLastBet
        // on that spot does nothing.
        if (deck.DeckInfo.totalBetPlaced <= 0)
        {
            betsPlaced.Remove(bet);
        }
    }

    public virtual void SelectBetRegion(int betPos)
    {
        if (iBetRegionSelected != -1)
        {
            BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = false;
        }
        // FindIndex returns -1 when no region has this BetPos. The next line then throws
        // NullReferenceException because BetRegionSelected is null.
        this.iBetRegionSelected = Array.FindIndex(betRegions, x => x.BetPos.Equals(betPos));
        BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = true;
    }

    public virtual void OnDeckRegionCreated(CWDeckRegion deck)
    {
    }

    // Update is called once per frame
    void Update()
    {
        

    }
}
