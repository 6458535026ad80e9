using System;
using UnityEngine;

/// <summary>
/// Holds the chips and bet spots of a BetRegion table; the selected chip is placed on or taken off a spot.
/// </summary>
public class BetRegionGameLogic : MonoBehaviour
{
    public Transform pfChipPlaced;
    public bool MultipleChipsOnBetRegion = true;
    public Vector3 ChipScale = Vector3.one;
    public double minBetLimit = 2;
    public double maxBetLimit = 25000;

    private Chip[] chips;
    private Chip chipSelected;

    // Use this for initialization
    void Start()
    {
        chips = GameObject.FindWithTag("Chips").GetComponentsInChildren<Chip>();
        // Ascending order is what BetRegion.FindChips needs for its greedy split.
        Array.Sort(chips, delegate (Chip script1, Chip script2) {
            return script1.ChipValue.CompareTo(script2.ChipValue);
        });
    }

    public Chip[] GetChips()
    {
        return chips;
    }

    public void SelectChip(Chip chip)
    {
        chipSelected = chip;
    }

    public void OnBetRegionCreated(BetRegion region)
    {
        region.SetBetDetail(minBetLimit, maxBetLimit);
    }

    /// <summary>
    /// Adds the selected chip unless it would take the spot past its maximum.
    /// </summary>
    public void PlaceBet(BetRegion region)
    {
        if (!chipSelected || region.BetInfo.totalBetPlaced + chipSelected.ChipValue > region.BetInfo.maxRegionLimit)
        {
            return;
        }
        region.OnBetAdded(chipSelected.ChipValue);
    }

    /// <summary>
    /// Takes the selected chip's value off the spot, never more than the spot holds.
    /// </summary>
    public void RemoveBet(BetRegion region)
    {
        if (!chipSelected)
        {
            return;
        }
        region.OnBetRemoved(Math.Min(chipSelected.ChipValue, region.BetInfo.totalBetPlaced));
    }
}
