using UnityEngine;

/// <summary>
/// Probe for the right neighbour cell; its blocking list holds the "NoRight" variants.
/// </summary>
public class GoRightKamen : MonoBehaviour {
	
	public GameObject right;
	public GameObject left;
	public GameObject up;
	public GameObject down;
	public int mousedown = 0;
	public GameObject share_shot;
	public GameObject flowertriger;
	public bool flower;
	public GameObject pers;
	public bool most;
	public int CountCube;
	// The time of the last trigger taken; the triggers of one cell all come at the same time.
	float enteredAt = -1;
	
	/// <summary>
	/// For a bridge only the most recent trigger entry counts; for a stone any listed name on the
	/// cell blocks.
	/// </summary>
	void OnTriggerEnter (Collider coll)
	{
		if(most)
		{
		// A bridge piece passes only onto a cell named "reka".
		if(coll.gameObject.name == "reka")
		{
			flower = true;
		}
		else
		{
			flower = false;
		}
		}
		if(!most)
		{
		// A name in this list blocks a rightward move and sets CountCube to 1; anything else, the
		// first of its cell, allows the move and sets it to 0.
		if(coll.gameObject.name == "Sphere2" || coll.gameObject.name == "Cube" || coll.gameObject.name == "Gorizontal" || coll.gameObject.name == "kamen"
				|| coll.gameObject.name == "MNoRight"|| coll.gameObject.name == "MNoDownNoRight"|| coll.gameObject.name == "MNoUpNoRight"|| coll.gameObject.name == "MNoRightNoLeft"
				|| coll.gameObject.name == "NoRight" || coll.gameObject.name == "NoDownNoRight" || coll.gameObject.name == "NoUpNoRight" || coll.gameObject.name == "NoRightNoLeft"
				|| coll.gameObject.name == "NoLeftUpRight" || coll.gameObject.name == "NoLeftRightDown" || coll.gameObject.name == "NoUpDownRight" || coll.gameObject.name == "NoLeftRightUp" || coll.gameObject.name == "fire"
				|| coll.gameObject.name == "water"|| coll.gameObject.name == "teleport" || coll.gameObject.name == "MNoUpNoRight"|| coll.gameObject.name == "MNoUpNoLeft"
				||coll.gameObject.name == "MNoDownNoLeft" || coll.gameObject.name == "MNoDownNoRight") 
		{
			flower = false;
			CountCube = 1;
		}
		else if(Time.time != enteredAt)
		{
			flower = true;
			CountCube = 0;
		}
		enteredAt = Time.time;
		}
	}
	
	/// <summary>
	/// Moves the piece only if the triggers allowed it.
	/// </summary>
	void ToRight ()
	{
		if(flower == true)
		{
			if(!most)
			{
				// A stone uses an overshooting ease and a bridge moves linearly, both over 0.3
				// seconds.
				iTween.MoveTo(pers, iTween.Hash("position", new Vector3(right.transform.localPosition.x, 8, right.transform.localPosition.z), 
		                                           "time", 0.3,  "easetype", iTween.EaseType.easeOutBack));
			}
			else
			{
				iTween.MoveTo(pers, iTween.Hash("position", new Vector3(right.transform.localPosition.x, 8, right.transform.localPosition.z), 
		                                           "time", 0.3, "easetype", iTween.EaseType.linear));
			}
		share_shot.transform.localPosition = new Vector3(right.transform.localPosition.x, 2, right.transform.localPosition.z);
		// All probes shift one cell (+2.56 on x), so the next move checks the cells around the new
		// position.
		right.transform.localPosition = new Vector3(right.transform.localPosition.x + 2.56f, 2.2f, right.transform.localPosition.z);
		left.transform.localPosition = new Vector3(left.transform.localPosition.x + 2.56f, 2.2f, left.transform.localPosition.z);
		down.transform.localPosition = new Vector3(down.transform.localPosition.x + 2.56f, 2.2f, down.transform.localPosition.z);
		up.transform.localPosition = new Vector3(up.transform.localPosition.x + 2.56f, 2.2f, up.transform.localPosition.z);
			
		}
	}
}
