using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sfs2X;

/// <summary>
/// a class to show the winning numbers on the table after the wheeling has stopped
/// </summary>

public class SpAmShowResultsTimer : MonoBehaviour
{
	/// <summary>
	/// Particle system animation prefab to be played over the number locations
	/// </summary>
	public Transform resultsAnim;

	/// <summary>
	/// parent game object for all the numbers on the table
	/// </summary>
	public Transform numParent;

	/// <summary>
	/// array of all the numbers on the table
	/// </summary>
	public Transform[] allNumbers;

	/// <summary>
	/// list of all the audio clips to be played on finding the results
	/// </summary>
	public AudioClip[] allAudioClips;

	/// <summary>
	/// array of class which keep information of all chips on the table
	/// </summary>
	public SpAmAllBetsTimer[] allBetsInfo;

	/// <summary>
	/// list of all the particle animations that are played on the winning numbers as effects
	/// </summary>
	private List<Transform> allResults;


	/// <summary>
	/// a dictionary of all the audio clips to be played based on the winning number
	/// </summary>
	private Dictionary<string, AudioClip> allClips;

	/// <summary>
	/// Text label to display the winning number in text
	/// </summary>
	public Text resultsLabel;

	/// <summary>
	/// flag to check if the results has have been shown
	/// </summary>
	public bool isAnim;

	/// <summary>
	/// Keeps the last result as a display line ending in a newline. Red numbers are wrapped in a
	/// rich-text colour tag, so the label showing it needs rich text enabled.
	/// </summary>
	public string previewsResult = string.Empty;

	/// <summary>
	/// lists of the red numbers and the black numbers on the table
	/// </summary>
    ArrayList redNums = new ArrayList();
    /// <summary>
    /// The two lists do not overlap and together cover 1 to 36. Any value in neither list, such as
    /// 0 or 37, falls through to the uncoloured branches of ShowNumber.
    /// </summary>
    ArrayList blackNums = new ArrayList();

    /// <summary>
    /// initialise numbers color
    /// </summary>
    private void initRedBlackList()
    {
        /********** initialise the red numbers list **********/
        // manually adding all number which belongs to red or black are hard coded depends on there color.
        redNums.Add(1);
        redNums.Add(3);
        redNums.Add(5);
        redNums.Add(7);
        redNums.Add(9);
        redNums.Add(12);
        redNums.Add(14);
        redNums.Add(16);
        redNums.Add(18);
        redNums.Add(19);
        redNums.Add(21);
        redNums.Add(23);
        redNums.Add(25);
        redNums.Add(27);
        redNums.Add(30);
        redNums.Add(32);
        redNums.Add(34);
        redNums.Add(36);
        /********** initialise the black numbers list **********/
        // manually adding all number which belongs to red or black are hard coded depends on there color.
        blackNums.Add(2);
        blackNums.Add(4);
        blackNums.Add(6);
        blackNums.Add(8);
        blackNums.Add(10);
        blackNums.Add(11);
        blackNums.Add(13);
        blackNums.Add(15);
        blackNums.Add(17);
        blackNums.Add(20);
        blackNums.Add(22);
        blackNums.Add(24);
        blackNums.Add(26);
        blackNums.Add(28);
        blackNums.Add(29);
        blackNums.Add(31);
        blackNums.Add(33);
        blackNums.Add(35);
    }

	// Use this for initialization
	void Start () {
        // Must run before ShowNumber, because colour checks against empty lists would treat every
        // number as uncoloured.
        initRedBlackList();
		// Whatever was assigned to these arrays in the inspector is replaced. Child order under
		// numParent is the index ShowNumber uses, so child i must be the spot for number i, and
		// index 37 must be the 00 spot.
		allNumbers=new Transform[numParent.childCount];
		allBetsInfo=new SpAmAllBetsTimer[numParent.childCount];
		for(int i=0;i<allNumbers.Length;i++)
		{
			allNumbers[i]=numParent.GetChild(i);
			allBetsInfo[i]=numParent.GetChild(i).GetComponent<SpAmAllBetsTimer>();
		}

		allResults=new List<Transform>();

		allClips=new Dictionary<string, AudioClip>();
		// Clips are looked up by the name of the number object, so every child of numParent needs
		// a clip of the same name in Resources/AudioClips. Two clips with the same name make Add
		// throw here.
		allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");

		for (int i = 0; i < allAudioClips.Length; i++)
		{
			allClips.Add(allAudioClips[i].name, allAudioClips[i]);
		}
	
	}

	/// <summary>
	/// method to display the wining number both in text and paticle effects
	/// called after the wheel finished rotation and stops
	/// </summary>
	/// <param name="num">winning number</param>
	public void ShowNumber(int num, string spaces, int wheelNumber)
	{
        // A value of 37 is shown as "00". Any other value outside 1 to 36, such as 0, is printed
        // plainly with no colour.
        if (redNums.Contains(num))
        {
            resultsLabel.text = " " + num;
            previewsResult = "<color=#ff0000ff>" + num.ToString() + "</color>" + "\n";
        }
        else if(blackNums.Contains(num))
        {
            resultsLabel.text = " " + num;
            previewsResult = "     " + num.ToString() + "\n";
        }
		else if(num==37)
		{
			resultsLabel.text=" 00";
			previewsResult="         "+"00"+"\n";
		}
		else{
			resultsLabel.text=string.Empty+num;
			previewsResult="         "+num+"\n";
		}
		// Each call adds another effect to allResults, and nothing is destroyed until ClearBet
		// runs.
		Transform anim=Instantiate(resultsAnim);
        // Looks up BetRegion by name on every call, so the scene must contain an object with
        // exactly that name.
        anim.SetParent(GameObject.Find("BetRegion").transform);
		anim.transform.localScale= Vector3.one;
		anim.transform.localEulerAngles= Vector3.zero;
        // GetComponentInChildren<Transform> also searches the object itself, so these lines may
        // only reset the root again.
        anim.GetComponentInChildren<Transform>().localScale = Vector3.one;	
        anim.GetComponentInChildren<Transform>().localEulerAngles = Vector3.zero;
        anim.transform.position=allNumbers[num].position;
		allResults.Add(anim);

	    // Throws KeyNotFoundException if no clip matches the number object's name. num must also
	    // be a valid index into allNumbers.
	    GetComponent<AudioSource>().clip=allClips[allNumbers[num].name];
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop=false;

		isAnim=true;

	}

	/// <summary>
	/// method to clear all effects on the class win results
	/// </summary>
	public void ClearBet()
	{
		// Destroys every effect made by ShowNumber since the last clear, then empties the list so
		// the next round starts from none.
		for (int i = 0; i < allResults.Count; i++)
		{
			Destroy(allResults[i].gameObject);
		}

		allResults.Clear();
		resultsLabel.text=string.Empty;

		isAnim=false;
	}
}
