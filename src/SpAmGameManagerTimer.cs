using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using SFS = Sfs2X;

/// <summary>
/// a class to manage the rotation of the wheel,placement of the bets and other animations
/// </summary>

public abstract class SpAmGameManagerTimer : MonoBehaviour
{
	/// <summary>
	/// Describes one bet spot on the table: the parent under which chip objects are stacked, the
	/// collider that receives the click, and the highest bet that spot accepts.
	/// </summary>
	public struct betInfo
	{
		public Transform chipsPlaced;
		public Collider betCollider;
		public int maxBet;

		public betInfo(Transform _transform, Collider _collider, int _maxbet)
		{
			this.chipsPlaced = _transform;
			this.betCollider = _collider;
			this.maxBet = _maxbet;
		}
	}

	/// <summary>
	/// Subclasses are expected to fill these in Start; the base class never assigns them.
	/// </summary>
	protected NetworkManager networkManager;
	protected SFS.SmartFox sfxServer;

	/// <summary>
	/// Holds the bets in the form they are sent to the server, so its entries should stay in step
	/// with allBetsInfo.
	/// </summary>
	protected SFSArray allBets;

	/// <summary>
	/// amount of each chip.In one cycle it is not changed once you click on it
	/// </summary>
	protected double betAmt;

	/// <summary>
	/// holds the total amount of chips that are on the table as bets
	/// </summary>
	protected double totalBet;

	/// <summary>
	/// Upper limit for the sum of all chips on the table; BIsTableMaxBetLimit reports when totalBet
	/// reaches it.
	/// </summary>
	protected double maxTotalBetLimit;

	/// <summary>
	/// holds the amount of denom selected in last go
	/// </summary>
	protected double prevBetTotal;

	/// <summary>
	/// Text label to show total bet amount
	/// </summary>
	public Text totalBetLabel;

	/// <summary>
	/// total bet chips available for play
	/// </summary>
	public Button[] betChips;

	/// <summary>
	/// Chip number selected in last go
	/// </summary>
	protected int lastBetChip;

	/// <summary>
	/// An array of structures that holds the total bets placed on the table by the players
	/// </summary>
	protected List<betInfo> allBetsInfo;

	/// <summary>
	/// A gameobject representing the chip that is placed on the bet positions
	/// </summary>
	public Transform chipPlacedPrefab;

	/// <summary>
	/// Flag to check if the wheel is in the process of rotating
	/// </summary>
	protected bool bIsWheelRotating;

	/// <summary>
	/// Flag to check if the total Max Bet limit has been reached
	/// </summary>
	protected bool bIsTableMaxBetLimit;

	/// <summary>
	/// Key names for the fields of each bet object sent to the server. The server reads the same
	/// keys, so renaming a string here breaks the request.
	/// </summary>
	protected string betType = "bettype";
	protected string betPosition = "betpos";
	protected string betAmount = "betamount";

	/// <summary>
	/// Key under which the server's total bet limit is read.
	/// </summary>
	protected string maxbetlimit = "maxbetlimit";

	#region abstract variables and methods

	/// <summary>
	/// function to return the amount of each chip
	/// this is not changed during between clicks on the chip
	/// </summary>
	/// <returns>the amount of each bet</returns>
	public abstract double BetAmt();

	/// <summary>
	/// Function to tell if the wheel is in the process of rotating
	/// </summary>
	/// <returns>flag to indicate wheel status</returns>
	public abstract bool BIsWheelRotating();

	/// <summary>
	/// Function to tell of all bets have reached Max Limit
	/// </summary>
	/// <returns>flag to tell status</returns>
	public abstract bool BIsTableMaxBetLimit();

	/// <summary>
	/// method to initialise all variables in the game logic.Also adds event listeners
	/// </summary>
	protected abstract void Start();

	/// <summary>
	/// callback method to listen to events from server.Events to listen are Chip Bets Response and BetResults Response
	/// </summary>
	/// <param name="evt">base event containing the response of the request from server</param>
	protected abstract void OnGameMoveResponse(BaseEvent evt);

	/// <summary>
	/// methods called on the BET button to send the bet details to the server.All bets are sent in one request
	/// <b>Note:</b>The placed bet is locked on the client after the request is sent and can only be reset at the end of game results or 
	/// by using the Restbet button
	/// </summary>
	public abstract void SendBetDetails();

	/// <summary>
	/// method to clear the chips on the table after the results are obtained.
	/// This method is invoked at the end of the result animations on wheel are complete
	/// </summary>
	protected abstract void ClearAllBetOnTable();
	
	/// <summary>
	/// method to handle the placement of chips on bet regions manually only
	/// </summary>
	/// <param name="_betType">type of bet</param>
	/// <param name="_betPos">position where the bet needs to be placed</param>
	/// <param name="_betPosition">3-D position on the screen to place a chip</param>
	/// <param name="_betCollider">The collider attached to the game object on the table for placing bets</param>
	public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet);
	
	/// <summary>
	/// method to start the animation of the wheel
	/// </summary>
	public abstract void StartWheelRotation();

	/// <summary>
	/// method to check if the wheel has stopped after completing its rotation.
	/// This becomes necessary to update the game status to all clients
	/// </summary>
	public abstract void CheckIfWheelHasStop();

	#endregion

}// end of class
