using UnityEngine;

/// <summary>
/// Selectable chip of a BetRegionGameLogic table; a click selects it for the next bets.
/// </summary>
public class Chip : MonoBehaviour {

    public double ChipValue;
    private BetRegionGameLogic gameLogic;

    // Use this for initialization
    void Start () {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();
    }

    public void OnClicked()
    {
        gameLogic.SelectChip(this);
    }
}
