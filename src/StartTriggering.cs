using UnityEngine;

/// <summary>
/// While a Ticket object is inside this trigger, it is moved to a fixed local position and
/// rotation. On exit it is put back where it was.
/// </summary>
public class StartTriggering : MonoBehaviour
{

	/// <summary>
	/// Only one pose is stored. If a second ticket enters before the first leaves, the first
	/// ticket's pose is overwritten, and it returns to the second ticket's pose.
	/// </summary>
	private Vector3 initialPos;
	private Quaternion initialRot;
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	///  OnTriggerEnter is called when another object with a collider collides
	///  with this objects collider;
	/// </summary>
	/// <param name="col"> UnityEngine.Collider;</param>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Ticket")
		{     
			//Register the initial position of the col and place it to the ticketlimitportion.
			initialPos = col.gameObject.transform.localPosition;
			initialRot = col.gameObject.transform.localRotation; 
			print("I scored : " + col.gameObject.name);
			// The ticket is placed at a fixed local offset, with no rotation, relative to its own
			// parent.
			col.gameObject.transform.localPosition = new Vector3(0.0f,0.0f,-80.0f);
			col.gameObject.transform.localRotation = Quaternion.identity;
		}
	}

	/// <summary>
	/// OnTriggerExit is called when another object with a collider exit with this collider collider 
	/// </summary>
	/// <param name="col">UnityEngine.Collider</param>
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Ticket")
		{
			print("Let it go : " + col.gameObject.name);
			col.gameObject.transform.localPosition = initialPos;
			col.gameObject.transform.localRotation = initialRot; 
		}
	}
}
