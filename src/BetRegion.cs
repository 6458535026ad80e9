/*
 * Tracks the stake on one betting area of a table and shows it as chip objects under that area.
 * Awake builds the bet record from the object's name and finds the game-logic object tagged
 * GameController, and Start registers the region with it. Taps and right clicks go to that logic
 * object as place or remove requests, and it reports back through OnBetAdded and OnBetRemoved.
 * Each of those updates the running total and rebuilds the chips, either as one labelled chip or
 * as a stack of chip values that adds up to the total.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class BetRegion : MonoBehaviour {

    /// <summary>
    /// This is a struct, so BetInfo hands out a copy and edits to that copy's numbers are lost.
    /// chipsPlaced, however, is a list reference shared with the region's own record.
    /// </summary>
    public struct SBetInfo
    {
        public int betType;
        public string betPos;
        public string betName;
        public double minRegionLimit;
        public double maxRegionLimit;
        public double payout;
        public double totalBetPlaced;
        public List<Transform> chipsPlaced;

        // constructor
        public SBetInfo(int _bettype, string _betpos, string _betname)
        {
            betType = _bettype;
            betPos = _betpos;
            betName = _betname;
            minRegionLimit = 0;
            maxRegionLimit = 0;
            payout = 0;
            totalBetPlaced = 0;
            chipsPlaced = new List<Transform>();
        }

        /// <summary>
        /// Until SetBetDetail runs the maximum is 0, so this is true even with nothing staked (0
        /// &gt;= 0).
        /// </summary>
        public bool IsBetRegionMaxLimitReached
        {
            get
            {
                return totalBetPlaced >= maxRegionLimit;
            }
        }
    }

    protected SBetInfo betInfo;
    protected BetRegionGameLogic gameLogic;
    private Vector3 chipPos = Vector3.zero;
    /// <summary>
    /// Seconds the current touch has been held, with -1 meaning no touch is in progress. The
    /// field's default of 0 means counting starts as soon as any touch exists.
    /// </summary>
    protected float timeShiftPressed;
    protected bool bRemoveBet;

    public SBetInfo BetInfo
    {
        get { return betInfo; }
    }

    protected virtual void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();
        CreateBetInfo(0, name, name);
    }

    protected void CreateBetInfo(int _bettype, string _betpos, string _bettypename)
    {
        betInfo = new SBetInfo(_bettype, _betpos, _bettypename);
    }

    // Use this for initialization
    void Start ()
    {
        gameLogic.OnBetRegionCreated(this);
	}
	
	// Update is called once per frame
	void Update ()
    { 
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                timeShiftPressed = 0.0f;
            }

            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                bRemoveBet = false;
                timeShiftPressed = -1.0f;
            }
            if (timeShiftPressed >= 0.0f)
            {
                timeShiftPressed += Time.deltaTime;
                // Holding for half a second turns the next OnClick from placing into removing. The
                // flag stays set until the touch ends or is cancelled.
                if (timeShiftPressed >= 0.5f)
                {
                    bRemoveBet = true;
                }
            }
        }
    }

    public void OnClick()
    {
        if (bRemoveBet)
        {
            gameLogic.RemoveBet(this);
        }
        else
        {
            gameLogic.PlaceBet(this);
        }
    }

    public void OnRightClick()
    {
        gameLogic.RemoveBet(this);
    }

    public void SetBetDetail(double minBetLimit, double maxBetLimit)
    {
        betInfo.minRegionLimit = minBetLimit;
        betInfo.maxRegionLimit = maxBetLimit;
    }

    public virtual void SetPayoutDetail(double payout)
    {
        betInfo.payout = payout;
    }

    /// <summary>
    /// Breaks an amount into chip values greedily by scanning from the last chip value. After a
    /// chip is taken, the i++ cancels the loop's i--, so the same value is tried again. Example
    /// with values 1, 5 and 25 and an amount of 37: 25, 5, 5, 1, 1. If the values cannot reach the
    /// amount exactly, the leftover is not represented by any chip.
    /// </summary>
    List<double> FindChips(double betamt)
    {
        double betamtRemaining = betamt;
        double[] chipArray = gameLogic.GetChips().Select(x => x.ChipValue).ToArray();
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
        }
        return chipsToInstantiate;
    }

    public void OnBetAdded(double betamt)
    {
        betInfo.totalBetPlaced += betamt;
        UpdateChips(betInfo.totalBetPlaced);
    }

    public void OnBetRemoved(double betamt)
    {
        betInfo.totalBetPlaced -= betamt;
        UpdateChips(betInfo.totalBetPlaced);
    }

    void UpdateChips(double betamt)
    {
        // A zero or negative total destroys every chip and stops here.
        if (betamt <= 0)
        {
            RemoveChips();
            return;
        }

        if (!gameLogic.pfChipPlaced)
        {
            return;
        }

        chipPos = transform.position;

        // Single-chip mode keeps one chip and writes the total on its Text child. The other mode
        // destroys and recreates the whole stack on every change.
        if (!gameLogic.MultipleChipsOnBetRegion)
        {
            if (betInfo.chipsPlaced.Count == 0)
            {
                InstantiateChip(0, gameLogic.pfChipPlaced);
            }
            Text txtChipValue = betInfo.chipsPlaced[0].GetComponentInChildren<Text>();
            txtChipValue.enabled = true;
            txtChipValue.text = betInfo.totalBetPlaced.ToString();
        }
        else
        {
            RemoveChips();

            List<double> chipsToInstantiate = FindChips(betamt);
            foreach (double chipValue in chipsToInstantiate)
            {
                InstantiateChip(chipValue, gameLogic.pfChipPlaced);
            }
        }
    }

    Transform InstantiateChip(double betamt, Transform pfChip)
    {
        // The chip is parented without keeping its world position, then moved onto the region's
        // position. Every chip lands on that same spot.
        Transform chipPlaced = Instantiate(pfChip);
        chipPlaced.SetParent(transform, false);
        chipPlaced.localScale = gameLogic.ChipScale;
        chipPlaced.position = chipPos;
        chipPlaced.localEulerAngles = Vector3.zero;
        betInfo.chipsPlaced.Add(chipPlaced);

        return chipPlaced;
    }

    void RemoveChips()
    {
        foreach (Transform chip in betInfo.chipsPlaced)
        {
            Destroy(chip.gameObject);
        }
        betInfo.chipsPlaced.Clear();
    }
}
