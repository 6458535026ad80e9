/*
 * Tells the game logic when the collider named by m_sResult3 enters the inner0target trigger once
 * the wheels have left the fast spin.
 */
using UnityEngine;

public class Inner0Wheel : MonoBehaviour {

	public string m_sResult3;
	public TripleWheelGameLogic m_oGameLogicScript;

	// Use this for initialization
	void Start () {
		m_oGameLogicScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelGameLogic>();
	}

	void OnTriggerEnter(Collider col)
	{
		// Gated on StopRotation so matches during the shared deceleration are ignored.
		if(gameObject.name == "inner0target" && col.gameObject.name==m_sResult3 && m_oGameLogicScript.StopRotation)
		{
			m_oGameLogicScript.ShowInner0wheelResult = true;
		}
	}
}
