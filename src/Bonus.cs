/*
 * Drives a pressable bonus between two objects, brevnoUp and brevnoDown. On start it tweens both
 * to this object's x and z at height 5 and hides its own renderer. Pressing swaps which of the
 * pair renders and shrinks both. It passes the colliders, this object and the pair to the four
 * GorizontalBonus objects, places them around the pointer, and shifts the objects named right,
 * left, up and down by -5 on z. Releasing undoes each step, so presses and releases must pair or
 * the z shift builds up.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {
	public Vector3 cam;
	
	/// <summary>
	/// Handed to every GorizontalBonus as stepleft and stepright on press.
	/// </summary>
	public GameObject collLeft;
	public GameObject collRight;
	public GameObject LeftColl;
	public GameObject RightColl;
	
	
	public GameObject right;
	public GameObject left;
	public GameObject up;
	public GameObject down;
	
	/// <summary>
	/// Choose which bonus pair appears on press; with both set, all four are placed.
	/// </summary>
	public bool leftright;
	public bool updown;
	
	public GameObject brevnoUp;
	public GameObject brevnoDown;

	public bool tut;
	// Use this for initialization
	void Start () {
		iTween.MoveTo(
			brevnoUp,
			iTween.Hash(
				"position", new Vector3(gameObject.transform.localPosition.x,5,gameObject.transform.localPosition.z),
				"time",3.0f,
				"easetype",iTween.EaseType.easeInOutQuad
			)
		);
		iTween.MoveTo(
			brevnoDown,
			iTween.Hash(
				"position", new Vector3(gameObject.transform.localPosition.x,5,gameObject.transform.localPosition.z),
				"time",3.0f,
				"easetype",iTween.EaseType.easeInOutQuad
			)
		);
		// Only this object's renderer is hidden; its collider still receives the mouse events
		// below.
		gameObject.renderer.enabled=false;
	}
	
	void OnMouseDown() {
		gameObject.particleSystem.Play();
		// Swaps which of the pair renders; OnMouseUp swaps back and restores scale 1.
		brevnoUp.renderer.enabled=false;
		brevnoDown.renderer.enabled=true;
		iTween.ScaleTo(
			brevnoUp,
			iTween.Hash(
				"x",0.9f,
				"y",0.9f,
				"z",0.9f,
				"time",1.0f,
				"easetype",iTween.EaseType.easeOutElastic
			)
		);
		iTween.ScaleTo(
			brevnoDown,
			iTween.Hash(
				"x",0.9f,
				"y",0.9f,
				"z",0.9f,
				"time",1.0f,
				"easetype",iTween.EaseType.easeOutElastic
			)
		);
		// Every GorizontalBonus gets the same references, so the most recently pressed bonus wins.
		GameObject.Find("left_bonus").GetComponent<GorizontalBonus>().stepleft=collLeft;
		GameObject.Find("left_bonus").GetComponent<GorizontalBonus>().stepright=collRight;
		GameObject.Find("left_bonus").GetComponent<GorizontalBonus>().center=gameObject;
		GameObject.Find("left_bonus").GetComponent<GorizontalBonus>().brevnoUp=brevnoUp;
		GameObject.Find("left_bonus").GetComponent<GorizontalBonus>().brevnoDown=brevnoDown;
		
		
		GameObject.Find("right_bounus").GetComponent<GorizontalBonus>().stepleft=collLeft;
		GameObject.Find("right_bounus").GetComponent<GorizontalBonus>().stepright=collRight;
		GameObject.Find("right_bounus").GetComponent<GorizontalBonus>().center=gameObject;
		GameObject.Find("right_bounus").GetComponent<GorizontalBonus>().brevnoUp=brevnoUp;
		GameObject.Find("right_bounus").GetComponent<GorizontalBonus>().brevnoDown=brevnoDown;
		
		GameObject.Find("up_bonus").GetComponent<GorizontalBonus>().stepleft=collLeft;
		GameObject.Find("up_bonus").GetComponent<GorizontalBonus>().stepright=collRight;
		GameObject.Find("up_bonus").GetComponent<GorizontalBonus>().center=gameObject;
		GameObject.Find("up_bonus").GetComponent<GorizontalBonus>().brevnoUp=brevnoUp;
		GameObject.Find("up_bonus").GetComponent<GorizontalBonus>().brevnoDown=brevnoDown;
		
		GameObject.Find("down_bonus").GetComponent<GorizontalBonus>().stepleft=collLeft;
		GameObject.Find("down_bonus").GetComponent<GorizontalBonus>().stepright=collRight;
		GameObject.Find("down_bonus").GetComponent<GorizontalBonus>().center=gameObject;
		GameObject.Find("down_bonus").GetComponent<GorizontalBonus>().brevnoUp=brevnoUp;
		GameObject.Find("down_bonus").GetComponent<GorizontalBonus>().brevnoDown=brevnoDown;
		
		
		
		
		
		// Pointer position in world space, used to place the bonus objects 3 units to each side at
		// height 8.
		cam= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(leftright){
			GameObject.Find("left_bonus").transform.position=new Vector3(cam.x-3,8f,cam.z);
			GameObject.Find("right_bounus").transform.position=new Vector3(cam.x+3,8f,cam.z);
		}
		
		if(updown){
			GameObject.Find("up_bonus").transform.position=new Vector3(cam.x,8f,cam.z+3);
			GameObject.Find("down_bonus").transform.position=new Vector3(cam.x,8f,cam.z-3);
		}
		
		// A time of 0 applies the -5 z shift at once; OnMouseUp adds the matching +5.
		iTween.MoveBy( GameObject.Find("right"), iTween.Hash ("z",-5.0f,"time" ,0.0f));
		iTween.MoveBy( GameObject.Find("left"), iTween.Hash ("z",-5.0f,"time" ,0.0f));
		iTween.MoveBy( GameObject.Find("up"), iTween.Hash ("z",-5.0f,"time" ,0.0f));
		iTween.MoveBy( GameObject.Find("down"), iTween.Hash ("z",-5.0f,"time" ,0.0f));
	}
	void OnMouseUp(){
		
		brevnoUp.renderer.enabled=true;
		brevnoDown.renderer.enabled=false;
		iTween.ScaleTo(
			brevnoUp,
			iTween.Hash(
				"x",1f,
				"y",1f,
				"z",1f,
				"time",1.0f,
				"easetype",iTween.EaseType.easeOutElastic
				)
			);
		iTween.ScaleTo(
			brevnoDown,
			iTween.Hash(
				"x",1f,
				"y",1f,
				"z",1f,
				"time",1.0f,
				"easetype",iTween.EaseType.easeOutElastic
				)
			);
		
		
		
		
		
		// Parks all four bonus objects at (-10, -10, -10) until the next press.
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
