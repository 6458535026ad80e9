/*
 * Makes a table button that either selects its betting spot or takes back the last bet there,
 * reporting to the Casino War logic found by the GameController tag. Its BetPos, set on the
 * component, is both the value passed to SelectBetRegion and the index the logic uses to reach the
 * matching deck region. A touch held for half a second turns the next click into a removal.
 */
using UnityEngine;

public class CWBetRegion : MonoBehaviour
{

    public int BetPos;

    public struct SBetInfo
    {
        public int betPos;
        public string betName;

        // constructor
        public SBetInfo(int _betPos, string _betName)
        {
            betPos = _betPos;
            betName = _betName;
        }
    }
    bool m_bPressed;
    bool m_bRemoveBet;
    private SBetInfo betInfo;
    float m_fTimer;
    private CasinoWarLogic gameLogic;

    private bool bEnabled;

    private void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<CasinoWarLogic>();
        betInfo = new SBetInfo(BetPos, transform.name);
    }
    
    public SBetInfo BetInfo
    {
        get { return betInfo; }
    }

    public bool IsEnabled
    {
        get
        {
            return bEnabled;
        }
        set
        {
            bEnabled = value;
            // Needs a Button on the same object; without one the setter throws a
            // NullReferenceException.
            gameObject.GetComponent<UnityEngine.UI.Button>().interactable = value;
        }
    }

    // Use this for initialization
    void Start ()
    {
        IsEnabled = true;
    }

    public void OnClicked()
    {
        // Update sets this after a half-second hold, so a long press removes the most recent bet
        // on this spot instead of selecting it.
        if (m_bRemoveBet)
        {
            gameLogic.RemoveLastBet(this);
        }
        else
        {
            Debug.Log("pos is : " + BetPos);
            gameLogic.SelectBetRegion(BetPos);
        }
    }

    public void OnClick()
    {
       
    }

    public void OnRightClicked()
    {
        Debug.Log("On right clicked " + BetPos + "this is " + this);
        gameLogic.RemoveLastBet(this);
    }

    // Update is called once per frame
    void Update () {
 if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                m_bPressed = true;
            }

            // Ending or cancelling the touch clears the removal flag, so the following click places a
            // bet again.
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                m_bPressed = false;
                m_bRemoveBet = false;
                m_fTimer = 0;
            }

            if (m_bPressed)
            {
                m_fTimer += Time.deltaTime;
                if (m_fTimer >= 0.5f)
                {
                    m_bRemoveBet = true;
                }
            }
        }
    }
}
