/*
 * Turns a click on a bet area into a placeBet1 call on the Casino War logic. It passes its bet
 * type as an int (Tie 0, Bet 1), its object name as the position, its collider for chip placement,
 * and its limits.
 */
using UnityEngine;
using UnityEngine.UI;



public class MakeBets : MonoBehaviour
{

    public enum BetType { Tie, Bet }
    private CasinoWarLogic gameLogic;
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;
    public Collider thisCollider;
    string betPos;

    void Awake()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<CasinoWarLogic>();
    }

    // Use this for initialization
    void Start()
    {
        betPos = gameObject.name;
        // Replaces any collider set in the Inspector with the one found on this object.
        thisCollider = GetComponent<Collider>();
        Debug.Log("calling in start");
    }

    public void OnClick()
    {
        gameLogic.placeBet1((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);
    }

    void Update()
    {

    }
}
