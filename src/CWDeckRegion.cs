/*
 * Keeps the stake on one deck position of the Casino War table and draws it as a column of chip
 * images, with an optional total panel. The logic class calls OnBetAdded and OnBetRemoved; each
 * updates the total, pushes or pops a stack of individual bet amounts, and rebuilds the chips.
 * That stack lets the logic undo bets last-in-first-out by peeking at its top amount. The deck
 * position comes from the object's name, and the logic uses it to file the region in its array
 * when Start reports it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class CWDeckRegion : MonoBehaviour {

    private CasinoWarLogic gameLogic;
    private SDeckInfo deckInfo;
    public Transform chipsPlacement;
    public GameObject panelChipsTotal;
    public Transform chipsInitPos;
    private Vector3 chipPos = Vector3.zero;

    public void OnBetRemoved(double betamt)
    {
        deckInfo.totalBetPlaced -= betamt;
        // Pops whatever was pushed last, whatever amount is passed in. On an empty stack Pop
        // throws InvalidOperationException.
        deckInfo.betsStack.Pop();
        UpdateChips(deckInfo.totalBetPlaced);
    }

    public SDeckInfo DeckInfo
    {
        get { return deckInfo; }
    }

    private void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<CasinoWarLogic>();
        // The object name must be an integer such as 3; otherwise int.Parse throws
        // FormatException.
        deckInfo = new SDeckInfo(int.Parse(name));
    }

    // Use this for initialization
    void Start ()
    {
        gameLogic.OnDeckRegionCreated(this);
	}

    /// <summary>
    /// This is a class, not a struct, so DeckInfo returns the same object the region edits and
    /// callers see live totals.
    /// </summary>
    public class SDeckInfo
    {
        public int deckPos;
        public double totalBetPlaced;
        public Stack<double> betsStack;
        public List<Transform> chipsPlaced;

        public Stack<double> betsStackDump;
        public List<Transform> chipsPlacedDump;

        // constructor
        public SDeckInfo(int _deckpos)
        {
            deckPos = _deckpos;
            totalBetPlaced = 0;
            betsStack = new Stack<double>();
            betsStackDump = new Stack<double>();
            chipsPlaced = new List<Transform>();
        }

        /// <summary>
        /// This only forgets the chip transforms; the chip objects themselves stay in the scene.
        /// </summary>
        public void ResetDeck()
        {
            totalBetPlaced = 0;
            // Clear Bet Info
            betsStack.Clear();
            chipsPlaced.Clear();
        }

        public void ResetDeckWitoutTotalBet()
        {
            // Clear Bet Info
            betsStack.Clear();
            chipsPlaced.Clear();
        }
    }

    private void UpdateChips(double betamt)
    {
        // A zero or negative total clears the stack and hides the total panel.
        if (betamt <= 0)
        {
            RemoveChips();
            ShowTotalChips(false);
            return;
        }

        if (!gameLogic.pfChipPlaced)
        {
            return;
        }

        chipPos = chipsPlacement.position;

        if (!gameLogic.MultipleChipsOnBetRegion)
        {
            if (deckInfo.chipsPlaced.Count == 0)
            {
                // Single-chip mode passes 0, so InstantiateChip looks for a sprite named "0".
                InstantiateChip(0, gameLogic.pfChipPlaced);
            }
        }
        else
        {
            RemoveChips();

            chipPos = chipsPlacement.position;

            List<double> chipsToInstantiate = FindChips(betamt);
            foreach (double chipValue in chipsToInstantiate)
            {
                InstantiateChip(chipValue, gameLogic.pfChipPlaced);
            }
        }

        ShowTotalChips(true);
    }

    private void ShowTotalChips(bool show)
    {
        if (panelChipsTotal != null)
        {
            panelChipsTotal.gameObject.SetActive(show);
            if (show)
            {
                panelChipsTotal.GetComponentInChildren<UnityEngine.UI.Text>().text = deckInfo.totalBetPlaced.ToString();
            }
        }
    }

    private void RemoveChips()
    {
        foreach (Transform chip in deckInfo.chipsPlaced)
        {
            Destroy(chip.gameObject);
        }
        deckInfo.chipsPlaced.Clear();
    }

    private Transform InstantiateChip(double betamt, Transform pfChip)
    {
        Transform chipPlaced = Instantiate(pfChip);

        // Picks the sprite whose name equals the chip value's text, so a value of 25 needs a
        // sprite named "25". First throws InvalidOperationException if no sprite matches.
        chipPlaced.GetComponent<UnityEngine.UI.Image>().sprite = gameLogic.SpriteChips.First(x => x.name.Equals(betamt.ToString()));
        chipPlaced.parent = chipsPlacement;
        chipPlaced.localScale = gameLogic.ChipScale;
        chipPlaced.position = chipPos;
        // Each chip is raised by 3 units so the stack grows upward: y, y+3, y+6 for three chips.
        chipPos.Set(chipPos.x , chipPos.y + 3 , chipPos.z);
        chipPlaced.localEulerAngles = Vector3.zero;
        deckInfo.chipsPlaced.Add(chipPlaced);
        return chipPlaced;
    }

    /// <summary>
    /// Greedy breakdown over the values from GetChipsValue, which Init sorts ascending. The scan
    /// from the end therefore tries the largest value first, and i++ repeats a value that still
    /// fits. If the remainder is below the smallest value, one smallest chip is added and the loop
    /// ends: with values 5 and 25, an amount of 33 gives 25, 5, 5.
    /// </summary>
    private List<double> FindChips(double betamt)
    {
        double[] chipArray = gameLogic.GetChipsValue();
        List<double> chipsToInstantiate = new List<double>();
        for (int i = chipArray.Length - 1; i >= 0; i--)
        {
            if (betamt >= chipArray[i])
            {
                chipsToInstantiate.Add(chipArray[i]);
                betamt -= chipArray[i];
                if (betamt == 0)
                {
                    break;
                }
                else
                {
                    i++;
                }
            }
            else if (i == 0)
            {
                chipsToInstantiate.Add(chipArray[i]);
                break;
            }
        }
        return chipsToInstantiate;
    }

    public void OnBetAdded(double betAmt)
    {
        deckInfo.totalBetPlaced += betAmt;
        // Each addition is kept separately so RemoveLastBet can later undo exactly this amount.
        deckInfo.betsStack.Push(betAmt);
        UpdateChips(deckInfo.totalBetPlaced);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
