/*
 * Declares the start-up, server-response and wheel start and stop hooks that a triple-wheel
 * controller such as TripleWheelGameLogic must implement.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using SFS = Sfs2X;

public abstract class TWGameManager : MonoBehaviour
{
	
	#region InBuilt Methods
	
	protected abstract void Start();
	
	protected abstract void OnGameMoveResponse(BaseEvent evt);
	
	#endregion
	
	#region Custom Methods
	
	public abstract void StartWheelRotation();
	
	public abstract void CheckIfWheelHasStop();
	
	#endregion
}
