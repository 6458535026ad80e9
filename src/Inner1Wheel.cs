/*
 * Tells the game logic when the collider named by m_sResult2 enters the inner1target trigger once
 * the wheels have left the fast spin.
 */
using UnityEngine;

public class Inner1Wheel : MonoBehaviour {

	public string m_sResult2;
	public TripleWheelGameLogic m_oGameLogicScript;

	// Use this for initialization
	void Start () {
		m_oGameLogicScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelGameLogic>();
	}

	void OnTriggerEnter(Collider col)
	{
		// Gated on StopRotation so matches during the shared deceleration are ignored.
		if(gameObject.name == "inner1target" && col.gameObject.name==m_sResult2 && m_oGameLogicScript.StopRotation)
		{
			m_oGameLogicScript.ShowInner1wheelResult = true;
		}
	}
}
