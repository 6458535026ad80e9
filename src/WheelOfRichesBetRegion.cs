using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using SFS=Sfs2X;

/// <summary>
/// Class to handle all regions where chips are placed.It handles the click on the bet regions 
/// and displays chip on top.It also sends all information regarding placement of chips on the 
/// bet regions to the server
///  </summary>
public class WheelOfRichesBetRegion : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler,IPointerClickHandler 
{
    /// <summary>
    /// The enum value, cast to int, is sent to the server as the bet type, so reordering BetType
    /// changes what the server receives.
    /// </summary>
    public BetType betType = BetType.NONE;
    public OtherType otherType;
    public NumberColor betColor;
    public int maxBetLimit;
    public int minBetLimit;
    
    /// <summary>
    /// To access game logic class
    /// </summary>
    private WheelOfRichesLogic gameLogic;
    /// <summary>
    /// To hold the number position int form
    /// </summary>
    private int nbetpos;
    /// <summary>
    /// To hold the number position string form
    /// </summary>
    private string betPos;

    /// <summary>
    /// Stays -1 for bet types other than STRAIGHT, so both IsEven and IsOdd are false for those
    /// regions.
    /// </summary>
    private int oddOrEven = -1;
    /// <summary>
    /// True if chip is pressed (Mobile)
    /// </summary>
    private bool m_bPressed;
    /// <summary>
    /// True if chip will be removed
    /// </summary>
    private bool m_bRemoveBet;
    /// <summary>
    /// Increment press timer
    /// </summary>
    private float m_fTimer;

    public int BetTypeNumber 
    {
        get { return ((int)betType); }
    }

    public int BetPosNumber
    {
        get { return nbetpos; }
    }

    public string BetPos 
    {
        get { return betPos; }
    }
    public bool IsEven
    {
        get { return ( oddOrEven == 0 ); }

    }

    public bool IsOdd{
        get { return ( oddOrEven == 1 ); }
    }

    #region Init
    void Awake()
    {
        //Find gamelogic from gameobject with tag GameController
        gameLogic= GameObject.FindWithTag("GameController").GetComponent<WheelOfRichesLogic>();
        //Convert bet position string to int
        nbetpos=int.Parse(this.gameObject.name);
        betPos= this.gameObject.name;
        
        //Check and initialize type of bets
        if (betType == BetType.STRAIGHT)
        {
            // For number 0, this gives 0, so IsEven is true for 0. The EVEN hover check separately
            // excludes 0.
            oddOrEven = nbetpos % 2;
        }
    }
    // Use this for initialization
    void Start () {
        // Registered in Start rather than Awake, so the game logic's Awake has already run by
        // then.
        gameLogic.OnBetRegionCreated(this);
    }
    #endregion

    // When pointer (mouse) hover on the region
    public void OnPointerEnter(PointerEventData eventData)
    {
        // Only OTHER regions spread hover to the STRAIGHT numbers they cover, and only while their
        // button is interactable.
        if (betType == BetType.OTHER && GetComponent<Button>().IsInteractable())
        {
                OnHover(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (betType == BetType.OTHER && GetComponent<Button>().IsInteractable())
        {
                OnHover(false);
        }
    }

    /// <summary>
    ///  When pointer (mouse) click on the region to place chip
    /// </summary>
    /// <param name="eventData">PointerEventData</param>
    public void OnPointerClick(PointerEventData eventData)
    {
        // Right-click removes a chip. Left clicks are not handled here, so placing a chip goes
        // through OnClick, which the Button calls.
        if (eventData.button == PointerEventData.InputButton.Right)
            OnRightClick();
    }

    /// <summary>
    /// Activate communication when mouse enter, or pass on the block
    /// </summary>
    /// <param name="e"></param>
    private void OnHover(bool flag)
    {
        // Reads the STRAIGHT list, which is filled through OnBetRegionCreated. A hover before any
        // STRAIGHT region has started would find no key.
        List<WheelOfRichesBetRegion> other = gameLogic.dictBetRegions[BetType.STRAIGHT];
        switch (otherType)
        {
            case OtherType.RED:
                foreach (WheelOfRichesBetRegion br in other)
                {
                    if (br.betColor == NumberColor.RED)
                        br.OnMouseHover(flag);
                }
                break;
            case OtherType.CYAN:
                foreach (WheelOfRichesBetRegion br in other)
                {
                    if (br.betColor == NumberColor.CYAN)
                        br.OnMouseHover(flag);
                }
                break;
            case OtherType.YELLOW:
                foreach (WheelOfRichesBetRegion br in other)
                {
                    if (br.betColor == NumberColor.YELLOW)
                        br.OnMouseHover(flag);
                }
                break;
            case OtherType.PINK:
                foreach (WheelOfRichesBetRegion br in other)
                {
                    if (br.betColor == NumberColor.PINK)
                        br.OnMouseHover(flag);
                }
                break;
            case OtherType.EVEN:
                foreach (WheelOfRichesBetRegion br in other)
                {
                    if (br.BetPosNumber > 0 && br.BetPosNumber % 2 == 0)
                        br.OnMouseHover(flag);
                }
                break;
            case OtherType.ODD:
                foreach (WheelOfRichesBetRegion br in other)
                {
                    if(br.BetPosNumber % 2 == 1)
                        br.OnMouseHover(flag);
                }
                break;
            case OtherType.ONE_TO_EIGHTEEN:
                foreach (WheelOfRichesBetRegion br in other)
                {
                    if (br.BetPosNumber > 0 && br.BetPosNumber <= 18)
                        br.OnMouseHover(flag);
                }
                break;
            case OtherType.NINETEEN_TO_THIRTYSIX:
                foreach (WheelOfRichesBetRegion br in other)
                {
                    if (br.BetPosNumber > 18 && br.BetPosNumber <= 36)
                        br.OnMouseHover(flag);
                }
                break;
        }
    }

    /// <summary>
    /// Determine if mouse is hovered on block
    /// </summary>
    /// <param name="flag">(bool) true to show, false to hide</param>
    public void OnMouseHover(bool flag)
    {
        // Sends synthetic enter and exit events, so each number region runs its own pointer
        // handlers, including its Button highlight.
        if (flag)
        {
            PointerEventData pEventData = new PointerEventData(EventSystem.current);
            ExecuteEvents.Execute<IPointerEnterHandler>(this.gameObject, pEventData, ExecuteEvents.pointerEnterHandler);
        }
        else
        {
            PointerEventData pEventData = new PointerEventData(EventSystem.current);
            ExecuteEvents.Execute<IPointerExitHandler>(this.gameObject, pEventData, ExecuteEvents.pointerExitHandler);
        }

    }

        #region Methods
    /// <summary>
    /// When player click on the bet region (block)
    /// </summary>
    public void OnClick()
    {
        // The checks run in a fixed order: wheel spinning, not ready, refresh pending, rebet
        // pending, no chip selected. Only after those does a long press remove a chip instead of
        // adding one.
        if (gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!",true);
            return;
        }
        if (!gameLogic.IsReady)
        {
            return;
        }
        if (gameLogic.IsRefreshChips)
        {
            gameLogic.ShowAlert("Accept Refresh Amount", true);
            return;
        }
        else if (gameLogic.IsRebet)
        {
            gameLogic.ShowAlert("Please click on Rebet button", true);
            return;
        }
        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowAlert("Please select a Chip before placing bets!",true);
            return;
        }
        // Set by a touch held for 0.5 seconds, so on mobile the same tap handler removes a chip
        // instead of placing one.
        if (m_bRemoveBet)
        {
            gameLogic.RemoveBet((int)betType, BetPos);
            return;
        }

        // The table limit is checked only when adding, so removing a chip is still allowed at the
        // limit.
        if (gameLogic.BIsTableMaxBetLimit())
        {
            gameLogic.ShowAlert("Total Max Bet limit reached", true);
            return;
        }
        else
        {
            gameLogic.AddSFSBetObject(this);
        }
    }

    /// <summary>
    /// Remove chip from block when player right click on it
    /// </summary>
    private void OnRightClick()
    {
        if (gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!",true);
            return;
        }
        if (!gameLogic.IsReady)
        {
            return;
        }
        if (gameLogic.IsRefreshChips)
        {
            gameLogic.ShowAlert("Accept Refresh Amount", true);
            return;
        }
        else if (gameLogic.IsRebet)
        {
            gameLogic.ShowAlert("Please click on Rebet button", true);
            return;
        }
        gameLogic.RemoveBet((int)betType, BetPos);
    }
    #endregion

    void Update()
    {
        // Every region watches the first touch, wherever it lands on the screen. A long press
        // anywhere sets the remove flag on every region, and the tapped region acts on it.
        if (Input.touchCount > 0)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                m_bPressed = true;
            }
            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
            {
                // Lifting the finger, or a cancelled touch, resets both the flag and the timer, so
                // the next tap places a chip again.
                m_bPressed = false;
                m_bRemoveBet = false;
                m_fTimer = 0.0f;
            }
            if (m_bPressed)
            {
                m_fTimer += Time.deltaTime;
                // A hold of 0.5 seconds or more switches the next OnClick to removing a chip.
                if (m_fTimer >= 0.5f)
                {
                    m_bRemoveBet = true;
                }
            }
        }
    }

    #region Types
    /// <summary>
    /// Types of Bets
    /// different multipliers based on one unit of chip
    /// </summary>
    public enum BetType
    {
        /// <summary>
        /// Numbering is fixed by declaration order: NONE is -1, OTHER is 0, and COLUMN is 8.
        /// </summary>
        NONE = -1,
        OTHER,
        STRAIGHT,
        SPLIT,
        STREET,
        CORNER,
        ZERO,
        LINE,
        DOZEN,
        COLUMN
    }

    /// <summary>
    /// Changes Number color
    /// </summary>
    public enum NumberColor
    {
        NONE,
        RED,
        CYAN,
        YELLOW,
        PINK
    }

    /// <summary>
    /// Other bet types
    /// </summary>
    public enum OtherType
    {
        NONE,
        RED,
        CYAN,
        YELLOW,
        PINK,
        EVEN,
        ODD,
        ONE_TO_EIGHTEEN,
        NINETEEN_TO_THIRTYSIX
    }
    #endregion
}
