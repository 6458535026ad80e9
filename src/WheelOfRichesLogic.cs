using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wheel of Riches table: keeps the bet spots, the chip picked, the bets of each spot and the table total.
/// </summary>
public class WheelOfRichesLogic : MonoBehaviour
{
    /// <summary>
    /// The bet spots by type, filled as each spot starts.
    /// </summary>
    public Dictionary<WheelOfRichesBetRegion.BetType, List<WheelOfRichesBetRegion>> dictBetRegions = new Dictionary<WheelOfRichesBetRegion.BetType, List<WheelOfRichesBetRegion>>();
    public bool isWheelRotating;
    public bool IsReady;
    public bool IsRefreshChips;
    public bool IsRebet;
    public double maxTotalBetLimit = 25000;
    /// <summary>
    /// Chip shown on a spot with a bet; its Text child shows the spot's total.
    /// </summary>
    public Transform chipPlacedPrefab;
    public Text totalBetLabel;
    public Text winLabel;
    public GameObject alertPanel;
    public Text alertText;
    /// <summary>
    /// The round's win; the round result that sets it is not part of this code.
    /// </summary>
    public double winAmount;

    private double betAmt;
    private double totalBet;
    private Dictionary<WheelOfRichesBetRegion, Stack<double>> betsPlaced = new Dictionary<WheelOfRichesBetRegion, Stack<double>>();
    private Dictionary<WheelOfRichesBetRegion, Transform> chipsPlaced = new Dictionary<WheelOfRichesBetRegion, Transform>();

    // Use this for initialization
    void Start()
    {
        IsReady = true;
    }

    public void OnBetRegionCreated(WheelOfRichesBetRegion region)
    {
        if (!dictBetRegions.ContainsKey(region.betType))
        {
            dictBetRegions[region.betType] = new List<WheelOfRichesBetRegion>();
        }
        dictBetRegions[region.betType].Add(region);
    }

    /// <summary>
    /// Called by the chip buttons: the value of each following bet.
    /// </summary>
    public void SelectChip(double chipValue)
    {
        betAmt = chipValue;
    }

    public double BetAmt()
    {
        return betAmt;
    }

    public bool BIsWheelRotating()
    {
        return isWheelRotating;
    }

    public bool BIsTableMaxBetLimit()
    {
        return totalBet >= maxTotalBetLimit;
    }

    public void ShowAlert(string message, bool show)
    {
        alertPanel.SetActive(show);
        alertText.text = message;
    }

    public void AddSFSBetObject(WheelOfRichesBetRegion region)
    {
        if (!betsPlaced.ContainsKey(region))
        {
            betsPlaced[region] = new Stack<double>();
        }
        if (betsPlaced[region].Sum() + betAmt > region.maxBetLimit)
        {
            ShowAlert("Max bet limit of this spot reached", true);
            return;
        }
        betsPlaced[region].Push(betAmt);
        UpdateBet(region, betAmt);
    }

    /// <summary>
    /// Takes the last chip off the spot of that type and name; an empty spot is left alone.
    /// </summary>
    public void RemoveBet(int betType, string betPos)
    {
        WheelOfRichesBetRegion region = dictBetRegions[(WheelOfRichesBetRegion.BetType)betType].Find(x => x.BetPos == betPos);
        if (betsPlaced.ContainsKey(region) && betsPlaced[region].Count > 0)
        {
            UpdateBet(region, -betsPlaced[region].Pop());
        }
    }

    /// <summary>
    /// The table total and the spot's chip follow a bet added (or taken off, when negative).
    /// </summary>
    void UpdateBet(WheelOfRichesBetRegion region, double amount)
    {
        totalBet += amount;
        totalBetLabel.text = totalBet.ToString();

        double regionTotal = betsPlaced[region].Sum();
        if (regionTotal == 0)
        {
            Destroy(chipsPlaced[region].gameObject);
            chipsPlaced.Remove(region);
            return;
        }
        if (!chipsPlaced.ContainsKey(region))
        {
            chipsPlaced[region] = Instantiate(chipPlacedPrefab);
            chipsPlaced[region].SetParent(region.transform, false);
        }
        chipsPlaced[region].GetComponentInChildren<Text>().text = regionTotal.ToString();
    }

    /// <summary>
    /// Shows the round's win amount; the bonus reel puts itself back after this.
    /// </summary>
    public void SetWinAmount()
    {
        winLabel.text = winAmount.ToString();
    }
}
