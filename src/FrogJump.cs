/*
 * Moves this object one 2.56-unit grid step on the x–z plane when it enters a trigger named up,
 * down, left or right, unless the sensor on that side last touched an object named Cube. Four
 * sensor objects, through the FrogColl script, write what they touch into the collname fields. A
 * move shifts this object and all four sensors by the same step. Each move runs in a coroutine
 * started from the trigger callback.
 */
using UnityEngine;
using System.Collections;

public class FrogJump : MonoBehaviour {
	public GameObject frogcollUp;
	public GameObject frogcollDown;
	public GameObject frogcollLeft;
	public GameObject frogcollRight;
	public string collname;
	
	/// <summary>
	/// The name of the last collider each sensor entered. It is never reset here, so a Cube reading
	/// blocks that direction until that sensor enters something else.
	/// </summary>
	public string collnameUp;
	public string collnameDown;
	public string collnameLeft;
	public string collnameRight;
	public string obstacle;
	
	
	/// <summary>
	/// Renames this object from the sensor readings. The checks run in order and a later match
	/// overwrites an earlier one. Example: with down and right on Cube and up and left not, the
	/// second check fails on right and the third sets NoDownNoRight. With up and down both on Cube,
	/// the first fails and the second sets NoDown.
	/// </summary>
	void obstaclename () {
	
		if(collnameUp == "Cube" && collnameDown != "Cube" && collnameLeft != "Cube" && collnameRight != "Cube")
		{
			gameObject.name = "NoUp";
		}

		if(collnameDown == "Cube" && collnameLeft != "Cube" && collnameRight != "Cube")
		{
			gameObject.name = "NoDown";
		}

		if(collnameDown == "Cube" && collnameLeft != "Cube" && collnameRight == "Cube" && collnameUp != "Cube")
		{
			gameObject.name = "NoDownNoRight";
		}
	
	}
	
	void OnTriggerEnter(Collider coll){
		
		collname = coll.name;
		// These are separate ifs, but a collider has one name, so at most one move starts per
		// entry.
		if(coll.name == "up")
		{
			StartCoroutine(GoFrogCollUp());
		}
		if(coll.name == "down")
		{
			StartCoroutine(GoFrogCollDown());
		}
		if(coll.name == "left")
		{
			StartCoroutine(GoFrogCollLeft());
		}
		if(coll.name == "right")
		{
			StartCoroutine(GoFrogCollRight());
		}

	}


	/// <summary>
	/// The wait comes before the collnameUp check, so sensor readings reported in the same physics
	/// step are in place first.
	/// </summary>
	public IEnumerator GoFrogCollUp () {
		yield return new WaitForSeconds(0);
		if(collnameUp != "Cube")
		{
		// Up is +z: the down, up, left and right sensors, and then this object, each gain 2.56 on
		// z.
		frogcollDown.transform.position = new Vector3(frogcollDown.transform.position.x, frogcollDown.transform.position.y, frogcollDown.transform.position.z+2.56f);
		frogcollUp.transform.position = new Vector3(frogcollUp.transform.position.x, frogcollUp.transform.position.y, frogcollUp.transform.position.z+2.56f);
		frogcollLeft.transform.position = new Vector3(frogcollLeft.transform.position.x, frogcollLeft.transform.position.y, frogcollLeft.transform.position.z+2.56f);
		frogcollRight.transform.position = new Vector3(frogcollRight.transform.position.x, frogcollRight.transform.position.y, frogcollRight.transform.position.z+2.56f);
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z+2.56f);
		}
		}

	/// <summary>
	/// Same as GoFrogCollUp, checking collnameDown and moving −2.56 on z.
	/// </summary>
	public IEnumerator GoFrogCollDown () {
		yield return new WaitForSeconds(0);
		if(collnameDown != "Cube")
		{
		frogcollDown.transform.position = new Vector3(frogcollDown.transform.position.x, frogcollDown.transform.position.y, frogcollDown.transform.position.z-2.56f);
		frogcollUp.transform.position = new Vector3(frogcollUp.transform.position.x, frogcollUp.transform.position.y, frogcollUp.transform.position.z-2.56f);
		frogcollLeft.transform.position = new Vector3(frogcollLeft.transform.position.x, frogcollLeft.transform.position.y, frogcollLeft.transform.position.z-2.56f);
		frogcollRight.transform.position = new Vector3(frogcollRight.transform.position.x, frogcollRight.transform.position.y, frogcollRight.transform.position.z-2.56f);
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z-2.56f);
		}
		}

	/// <summary>
	/// Same pattern, checking collnameLeft and moving −2.56 on x.
	/// </summary>
	public IEnumerator GoFrogCollLeft () {
		yield return new WaitForSeconds(0);
		if(collnameLeft != "Cube")
		{
		frogcollDown.transform.position = new Vector3(frogcollDown.transform.position.x-2.56f, frogcollDown.transform.position.y, frogcollDown.transform.position.z);
		frogcollUp.transform.position = new Vector3(frogcollUp.transform.position.x-2.56f, frogcollUp.transform.position.y, frogcollUp.transform.position.z);
		frogcollLeft.transform.position = new Vector3(frogcollLeft.transform.position.x-2.56f, frogcollLeft.transform.position.y, frogcollLeft.transform.position.z);
		frogcollRight.transform.position = new Vector3(frogcollRight.transform.position.x-2.56f, frogcollRight.transform.position.y, frogcollRight.transform.position.z);
		transform.position = new Vector3(transform.position.x-2.56f, transform.position.y, transform.position.z);
		}
		}

	/// <summary>
	/// Same pattern, checking collnameRight and moving +2.56 on x.
	/// </summary>
	public IEnumerator GoFrogCollRight () {
		yield return new WaitForSeconds(0);
		if(collnameRight != "Cube")
		{
		frogcollDown.transform.position = new Vector3(frogcollDown.transform.position.x+2.56f, frogcollDown.transform.position.y, frogcollDown.transform.position.z);
		frogcollUp.transform.position = new Vector3(frogcollUp.transform.position.x+2.56f, frogcollUp.transform.position.y, frogcollUp.transform.position.z);
		frogcollLeft.transform.position = new Vector3(frogcollLeft.transform.position.x+2.56f, frogcollLeft.transform.position.y, frogcollLeft.transform.position.z);
		frogcollRight.transform.position = new Vector3(frogcollRight.transform.position.x+2.56f, frogcollRight.transform.position.y, frogcollRight.transform.position.z);
		transform.position = new Vector3(transform.position.x+2.56f, transform.position.y, transform.position.z);
		}
		}
	// Update is called once per frame
	void Update () {
	
	
	}
}
