/*
 * Spins three wheel transforms and shows a three-digit result. StartRotation picks a random digit
 * per wheel and runs RotateWheel, which slows all three wheels together from speed 15 until it
 * falls below StopSpeed. It then sets StopRotation and hands each wheel to its own constant-speed
 * coroutine. Each of those turns its wheel until the matching target script sets its Show flag. A
 * coroutine that finds all three flags true calls AnimationCombineResult, which joins the digits
 * and clears isWheelRotating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using SFS = Sfs2X;


public class TripleWheelGameLogic : TWGameManager
{
    //**********************//
    //**** VARIABLES ******//
    //**********************//


    public Transform m_gOuterWheel;
    public Transform m_gInner1Wheel;
    public Transform m_gInner0Wheel;
    public bool ShowOuterwheelResult;
    public bool ShowInner1wheelResult;
    public bool ShowInner0wheelResult;
    public bool StopRotation;
	public float Speed;
	public float StopSpeed;
    float outerwheelspeed;
    float inner1wheelspeed;
    float inner0wheelspeed;
        OuterWheel m_oOuterTarget;
        Inner1Wheel m_oInner1Target;
        Inner0Wheel m_oInner0Target;
        string CombineResult;
        public GameObject m_gResultAnimation;
        public Text TextResult;
    public GameObject m_gCombineLabel;

    public GameObject otherScript;
	
	BingoAtlas bingoAtlas;
	public bool isWheelRotating;
	public int tripleBetRangePos;

	public GameObject spinButton;
	
	protected override void Start(){
		// GameObject.Find returns null when no object has that name, so the following GetComponent
		// call would throw if a target object is absent.
		bingoAtlas=otherScript.GetComponent<BingoAtlas>();
		m_oOuterTarget = GameObject.Find("outertarget").GetComponent<OuterWheel>();
		m_oInner1Target = GameObject.Find("inner1target").GetComponent<Inner1Wheel>();
		m_oInner0Target = GameObject.Find("inner0target").GetComponent<Inner0Wheel>();
		m_gResultAnimation.SetActive(false);
	}
	
	public void StartRotation(string outer, string inner1,string inner0)
	{
		// Cancels a spin still in progress so its coroutines do not keep rotating wheels alongside
		// the new one.
		StopAllCoroutines();
		HideResult ();
		// Random.Range with int arguments excludes the maximum, so each digit is 0 through 8.
		m_oOuterTarget.m_sResult1 = Random.Range(0, 9).ToString();
		m_oInner1Target.m_sResult2 = Random.Range(0, 9).ToString();
		m_oInner0Target.m_sResult3 = Random.Range(0, 9).ToString();
		StartCoroutine("RotateWheel");
	}
	
	IEnumerator RotateWheel()
	{
		Speed = 15f;
		StopRotation = false;
		
		// Speed falls by 4 per second, so with StopSpeed 3 the shared spin lasts about 3 seconds;
		// Rotate turns by Speed degrees each frame.
		while (Speed >= StopSpeed)
		{
			Speed -= Time.deltaTime * 4;
			m_gOuterWheel.Rotate(Vector3.up, Speed);
			m_gInner1Wheel.Rotate(-Vector3.up, Speed);
			m_gInner0Wheel.Rotate(Vector3.up, Speed);
			yield return null;
		}
		// Each coroutine clears its own Show flag before its first yield, so flags left true from
		// the last spin cannot end its loop early.
		StartCoroutine("OuterWheelRotation");
		StartCoroutine("Inner1WheelRotation");
		StartCoroutine("Inner0WheelRotation");
		StopRotation = true;
	}

    IEnumerator OuterWheelRotation()
    {
        outerwheelspeed = 2;
        ShowOuterwheelResult = false;

        // Turns at a fixed 2 degrees per frame until OuterWheel's trigger sets
        // ShowOuterwheelResult.
        while (!ShowOuterwheelResult)
        {
            m_gOuterWheel.Rotate(Vector3.up, outerwheelspeed);
            yield return null;
        }
        // The three wheels land in any order; each coroutine checks all flags so the result
        // appears once the last one lands.
        if (ShowInner1wheelResult == true && ShowOuterwheelResult == true && ShowInner0wheelResult == true)
        {
            AnimationCombineResult();
        }
    }

    IEnumerator Inner1WheelRotation()
    {
        inner1wheelspeed = 2;
        ShowInner1wheelResult = false;

        while (!ShowInner1wheelResult)
        {
            m_gInner1Wheel.Rotate(-Vector3.up, inner1wheelspeed);
            yield return null;
        }
        if (ShowInner1wheelResult == true && ShowOuterwheelResult == true && ShowInner0wheelResult == true)
        {
            AnimationCombineResult();
        }
    }

    IEnumerator Inner0WheelRotation()
    {
        inner0wheelspeed = 2;
        ShowInner0wheelResult = false;

        while (!ShowInner0wheelResult)
        {
            m_gInner0Wheel.Rotate(Vector3.up, inner0wheelspeed);
            yield return null;
        }
        if (ShowInner1wheelResult == true && ShowOuterwheelResult == true && ShowInner0wheelResult == true)
        {
            AnimationCombineResult();
        }
    }

    void AnimationCombineResult()
    {
        // Outer, inner1 and inner0 digits concatenated, e.g. 3, 0 and 7 give "307".
        CombineResult = m_oOuterTarget.m_sResult1 + m_oInner1Target.m_sResult2 + m_oInner0Target.m_sResult3;
        m_gResultAnimation.SetActive(true);
        if (m_gResultAnimation.activeSelf)
        {
            TextResult.text = CombineResult;
        }
		
		//display animation result finished
		CheckIfWheelHasStop();
    }
	
	void StopAnimationCombineResult()
	{
		// Hides the result and clears the chosen digits; HideResult calls this before each new
		// spin.
		m_gResultAnimation.SetActive(false);
		TextResult.text=string.Empty;
		m_oOuterTarget.m_sResult1 = string.Empty;
		m_oInner1Target.m_sResult2 = string.Empty;
		m_oInner0Target.m_sResult3 = string.Empty;
		CombineResult = string.Empty;
	}
	
	void HideResult()
	{
		 
		StopAnimationCombineResult();
		 
	}
	
	/// <summary>
	/// Only clears the flag that StartWheelRotation set; reached at the end of
	/// AnimationCombineResult.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{
		isWheelRotating = false;
		Debug.Log("yes its stopped");
	}
	
	#region TRIGGERS
	
	protected override void OnGameMoveResponse(BaseEvent evt)
	{
	}
	#endregion


/// <summary>
/// Marks the wheel as rotating before the spin, so isWheelRotating stays true until the combined
/// result is shown.
/// </summary>
public void TestSpinWheel(){
	StartWheelRotation();
	StartRotation("9","9","9");
}

public override void StartWheelRotation(){
	isWheelRotating=true;
}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

}// end of class
