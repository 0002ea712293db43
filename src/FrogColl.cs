/*
 * A sensor that reports what it touches to the FrogJump on Frog. Its own object name selects which
 * of the four collname fields receives the name of each collider it enters; any other name reports
 * nothing.
 */
using UnityEngine;

public class FrogColl : MonoBehaviour {
	public GameObject Frog;
	public string collname;
	public string nameryl;
	
	// Use this for initialization
	void Start () {
	}


	void OnTriggerEnter(Collider coll){
	
		if(gameObject.name == "FrogCollDown")
		{
		collname = coll.name;
		Frog.GetComponent<FrogJump>().collnameDown = collname;
		}
		

		if(gameObject.name == "FrogCollUp")
		{
		collname = coll.name;
		Frog.GetComponent<FrogJump>().collnameUp = collname;
		}

		if(gameObject.name == "FrogCollLeft")
		{
		collname = coll.name;
		Frog.GetComponent<FrogJump>().collnameLeft = collname;
		}

		if(gameObject.name == "FrogCollRight")
		{
		collname = coll.name;
		Frog.GetComponent<FrogJump>().collnameRight = collname;
		}

	}
	// Update is called once per frame
	void Update () {
	
	
	}
}
