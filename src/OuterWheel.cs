/*
 * Tells the game logic when the collider named by m_sResult1 enters the outertarget trigger once
 * the wheels have left the fast spin.
 */
using UnityEngine;

public class OuterWheel : MonoBehaviour {

	public string m_sResult1;
	public TripleWheelGameLogic m_oGameLogicScript;

	// Use this for initialization
	void Start () {
		m_oGameLogicScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelGameLogic>();
	}

	void OnTriggerEnter(Collider col)
	{
		// Gated on StopRotation so matches during the shared deceleration are ignored.
		if(gameObject.name == "outertarget" && col.gameObject.name==m_sResult1 && m_oGameLogicScript.StopRotation)
		{
			m_oGameLogicScript.ShowOuterwheelResult = true;
		}
	}
}
