using UnityEngine;

/// <summary>
/// Selectable chip; a click adds ChipValue to the selected bet spot.
/// </summary>
public class CWChip : MonoBehaviour {

    public double ChipValue;
    private CasinoWarLogic gameLogic;

	// Use this for initialization
	void Start () {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<CasinoWarLogic>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClicked()
    {
        gameLogic.OnChipClicked(ChipValue);
    }

    public void OnMouseHover(bool hover)
    {
        // Needs an Animator with a bool parameter named "MouseHover".
        GetComponent<Animator>().SetBool("MouseHover", hover);
    }
}
