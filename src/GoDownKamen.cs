using UnityEngine;

public class GoDownKamen : MonoBehaviour {
	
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
	
	void OnTriggerEnter (Collider coll)
	{
		// A bridge piece may only be placed on a cell named "reka"; any other collider blocks it.
		if(most)
		{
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
		// Names in this list block a downward move, including every variant with "NoDown" in its
		// name; any other name, the first of its cell, lets the stone pass. CountCube is 1 when
		// blocked and 0 when free.
		if(coll.gameObject.name == "Sphere2" || coll.gameObject.name == "Cube" || coll.gameObject.name == "Gorizontal" || coll.gameObject.name == "kamen"
			|| coll.gameObject.name == "NoDown" || coll.gameObject.name == "NoDownNoLeft" || coll.gameObject.name == "NoDownNoRight" || coll.gameObject.name == "NoDownNoUp"
			|| coll.gameObject.name == "NoLeftRightDown" || coll.gameObject.name == "NoLeftDownUp" || coll.gameObject.name == "NoUpDownRight"
				||coll.gameObject.name == "MNoDown" || coll.gameObject.name == "MNoDownNoLeft" || coll.gameObject.name == "MNoDownNoRight" || coll.gameObject.name == "MNoDownNoUp"
				|| coll.gameObject.name == "fire"
				|| coll.gameObject.name == "water"|| coll.gameObject.name == "teleport"|| coll.gameObject.name == "MNoUpNoRight"|| coll.gameObject.name == "MNoUpNoLeft"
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
	/// Does nothing unless the triggers allowed the move; the piece keeps its current cell
	/// otherwise.
	/// </summary>
	void ToDown ()
	{
		if(flower == true)
		{
			if(!most)
			{
		// A stone settles with an overshoot ease, while a bridge moves linearly; both take 0.3
		// seconds.
		iTween.MoveTo(pers, iTween.Hash("position", new Vector3(down.transform.localPosition.x, 8, down.transform.localPosition.z), 
		                                           "time", 0.3, "easetype", iTween.EaseType.easeOutBack));
			}
			else
			{
				iTween.MoveTo(pers, iTween.Hash("position", new Vector3(down.transform.localPosition.x, 8, down.transform.localPosition.z), 
		                                           "time", 0.3, "easetype", iTween.EaseType.linear));
			}
		share_shot.transform.localPosition = new Vector3(down.transform.localPosition.x, 2, down.transform.localPosition.z);
			// All four probes shift one cell (2.56 units) down on z, so they stay around the new
			// position and the next move tests the right neighbours.
			right.transform.localPosition = new Vector3(right.transform.localPosition.x, 2.2f, right.transform.localPosition.z - 2.56f);
			left.transform.localPosition = new Vector3(left.transform.localPosition.x, 2.2f, left.transform.localPosition.z - 2.56f);
			down.transform.localPosition = new Vector3(down.transform.localPosition.x, 2.2f, down.transform.localPosition.z - 2.56f);
			up.transform.localPosition = new Vector3(up.transform.localPosition.x, 2.2f, up.transform.localPosition.z - 2.56f);
		}
	}
}
