using UnityEngine;

/// <summary>
/// Probe for the left neighbour cell; it uses the same rules as the downward probe, but its
/// blocking list holds the "NoLeft" variants.
/// </summary>
public class GoLeftKamen : MonoBehaviour {
	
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
	/// flower decides whether the next ToLeft is allowed: for a bridge the last collider entered sets
	/// it, for a stone any listed name on the cell clears it.
	/// </summary>
	void OnTriggerEnter (Collider coll)
	{
		if(most)
		{
		// A bridge can only pass onto a cell named "reka".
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
		// Any name in this list blocks a leftward move and sets CountCube to 1; any other name, the
		// first of its cell, allows the move and sets it to 0.
		if(coll.gameObject.name == "Sphere2" || coll.gameObject.name == "Cube" || coll.gameObject.name == "Gorizontal" || coll.gameObject.name == "kamen"
				||coll.gameObject.name == "NoLeft" || coll.gameObject.name == "NoDownNoLeft" || coll.gameObject.name == "NoUpNoLeft" || coll.gameObject.name == "NoRightNoLeft"
				|| coll.gameObject.name == "NoLeftRightDown" || coll.gameObject.name == "NoLeftDownUp" || coll.gameObject.name == "NoLeftUpRight" || coll.gameObject.name == "NoLeftRightUp"
				||coll.gameObject.name == "MNoLeft" || coll.gameObject.name == "MNoDownNoLeft" || coll.gameObject.name == "MNoUpNoLeft" || coll.gameObject.name == "MNoRightNoLeft"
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
	/// Has no effect unless the triggers cleared the way.
	/// </summary>
	void ToLeft ()
	{
		if(flower == true)
		{
			if(!most)
			{
		// A stone uses an overshooting ease, while a bridge moves linearly over the same 0.3
		// seconds.
		iTween.MoveTo(pers, iTween.Hash("position", new Vector3(left.transform.localPosition.x, 8, left.transform.localPosition.z), 
		                                           "time", 0.3, "easetype", iTween.EaseType.easeOutBack));
			}
			else
			{
				iTween.MoveTo(pers, iTween.Hash("position", new Vector3(left.transform.localPosition.x, 8, left.transform.localPosition.z), 
		                                           "time", 0.3,  "easetype", iTween.EaseType.linear));
			}
		share_shot.transform.localPosition = new Vector3(left.transform.localPosition.x, 2, left.transform.localPosition.z);
			// Every probe moves one cell (2.56) along negative x, so the ring of four probes stays
			// centred on the piece.
			right.transform.localPosition = new Vector3(right.transform.localPosition.x - 2.56f, 2.2f, right.transform.localPosition.z);
			left.transform.localPosition = new Vector3(left.transform.localPosition.x - 2.56f, 2.2f, left.transform.localPosition.z);
			down.transform.localPosition = new Vector3(down.transform.localPosition.x - 2.56f, 2.2f, down.transform.localPosition.z);
			up.transform.localPosition = new Vector3(up.transform.localPosition.x - 2.56f, 2.2f, up.transform.localPosition.z);
		}
	}
}
