using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Changes the range of bets if the winning score set is out of range
/// Attached to Texts
/// </summary>

public class ChangeBetPositions : MonoBehaviour
{
	/// <summary>
	/// Children texts that will be changed
	/// </summary>
	public Text[] lblContents;
	/// <summary>
	/// Found by the GameController tag in Start, so it is null during Awake.
	/// </summary>
	TripleWheelGameLogic gameLogic;
	/// <summary>
	/// Sets the bet value in the list
	/// </summary>
	List<string> content=new List<string>();
	/// <summary>
	/// Starts at 10. Because Awake passes 0, the first InitialBetsRange call always relabels the
	/// texts.
	/// </summary>
	int currentRange = 10;

	/// <summary>
	/// Never assigned, so it stays 0. Awake therefore relabels every text.
	/// </summary>
	int initalRange;
	/// <summary>
	/// Update Content
	/// </summary>
	void Awake()
	{ 
		// Runs before any Start, so the labels are already set when other scripts read them.
		InitialBetsRange(initalRange);
	}

	/// <summary>
	/// Method call when game starts
	/// </summary>
	void Start ()
	{
		gameLogic = GameObject.FindWithTag ("GameController").GetComponent<TripleWheelGameLogic> ();

	}

	/// <summary>
	/// Labels the texts from index range onwards with their index padded to three digits. For
	/// example, 7 becomes "007" and 12 becomes "012". Indices of 100 and above gain a fourth digit.
	/// </summary>
	public void InitialBetsRange(int range)
	{
        
		// Skips the work when the range is unchanged. InitialBetsRange and BetNumbersRange share
		// currentRange, so either one can suppress the other.
		if (currentRange != range) {
			//new range
			currentRange = range;
			for (int i = range; i < lblContents.Length; i++) {
                    if(i>9){
                        lblContents [i].text = "0" + i;
                    }else{
                        lblContents [i].text = "00" + i;
                    }
			}
		}
	}
	/// <summary>
	/// Changes the content of bets range
	/// </summary>
	public void BetNumbersRange (int range)
	{
		
		if (currentRange != range) {
			//new range
			currentRange = range;
			for (int i = 0; i < lblContents.Length; i++) {
					// Labels are offset by range. For example, with range 10, text 0 reads "10"
					// and text 3 reads "13".
					lblContents [i].text = (i + range).ToString ();
			}
		}
	}
	void Update()
	{
	}
}// end of class	
