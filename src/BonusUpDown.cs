/*
 * A vertical variant of Bonus that wires only up_bonus and down_bonus. It uses collUp as stepleft,
 * collDown as stepright and this object as center. On press, leftright puts up_bonus 3 units left
 * and down_bonus 3 right of the pointer, and updown puts them above and below on z. The objects
 * named right, left, up and down shift -5 on z. Release parks all four bonus objects and shifts
 * back +5, so each press needs its release.
 */
using UnityEngine;

public class BonusUpDown : MonoBehaviour {
	public Vector3 cam;
	

	public GameObject collUp;
	public GameObject collDown;

	public GameObject right;
	public GameObject left;
	public GameObject up;
	public GameObject down;

	public bool leftright;
	public bool updown;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseDown() {
		GameObject.Find("up_bonus").GetComponent<GorizontalBonus>().stepleft=collUp;
		GameObject.Find("up_bonus").GetComponent<GorizontalBonus>().stepright=collDown;
		GameObject.Find("up_bonus").GetComponent<GorizontalBonus>().center=gameObject;

		GameObject.Find("down_bonus").GetComponent<GorizontalBonus>().stepleft=collUp;
		GameObject.Find("down_bonus").GetComponent<GorizontalBonus>().stepright=collDown;
		GameObject.Find("down_bonus").GetComponent<GorizontalBonus>().center=gameObject;
		



		// Pointer position in world space; with both flags set, the updown placement overwrites
		// the leftright one.
		cam= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(leftright){
			GameObject.Find("up_bonus").transform.position=new Vector3(cam.x-3,8f,cam.z);
			GameObject.Find("down_bonus").transform.position=new Vector3(cam.x+3,8f,cam.z);
		}

		if(updown){
			GameObject.Find("up_bonus").transform.position=new Vector3(cam.x,8f,cam.z+3);
			GameObject.Find("down_bonus").transform.position=new Vector3(cam.x,8f,cam.z-3);
		}

		// A time of 0 applies the shift at once; OnMouseUp reverses it.
		iTween.MoveBy( GameObject.Find("right"), iTween.Hash ("z",-5.0f,"time" ,0.0f));
		iTween.MoveBy( GameObject.Find("left"), iTween.Hash ("z",-5.0f,"time" ,0.0f));
		iTween.MoveBy( GameObject.Find("up"), iTween.Hash ("z",-5.0f,"time" ,0.0f));
		iTween.MoveBy( GameObject.Find("down"), iTween.Hash ("z",-5.0f,"time" ,0.0f));
	}
	void OnMouseUp(){

		// Parks all four bonus objects, including left_bonus and right_bounus that this press
		// never moved.
		GameObject.Find("left_bonus").transform.position=new Vector3(-10f,-10f,-10f);
		GameObject.Find("right_bounus").transform.position=new Vector3(-10f,-10f,-10f);
		GameObject.Find("up_bonus").transform.position=new Vector3(-10f,-10f,-10f);
		GameObject.Find("down_bonus").transform.position=new Vector3(-10f,-10f,-10f);



		iTween.MoveBy( GameObject.Find("right"), iTween.Hash ("z",5.0f,"time" ,0.0f));
		iTween.MoveBy( GameObject.Find("left"), iTween.Hash ("z",5.0f,"time" ,0.0f));
		iTween.MoveBy( GameObject.Find("up"), iTween.Hash ("z",5.0f,"time" ,0.0f));
		iTween.MoveBy( GameObject.Find("down"), iTween.Hash ("z",5.0f,"time" ,0.0f));
		
	}
	
	
	
	
	void Update () {
		
		
		
	}
}
