using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Toleft : MonoBehaviour {
	
	/// <summary>
	/// Cursor position in world space, refreshed on each press and before each step.
	/// </summary>
	public Vector3 pos2;		
	public bool go;					
	/// <summary>
	/// Cleared for 0.3 s on the perpendicular pair after each step, through UpDownOn or
	/// LeftRightOn.
	/// </summary>
	public bool LetsGO;				
	public GameObject toright;
	public GameObject toleft;
	public GameObject toup;
	public GameObject todown;
	
	public GameObject right;
	public GameObject left;
	public GameObject up;
	public GameObject down;
	
	/// <summary>
	/// Guards gogo so that only one step coroutine runs on this arrow at a time.
	/// </summary>
	bool gogogo = true;
	
	void Start () {
		LetsGO = true;
		toright = GameObject.Find("toright");
		toleft = GameObject.Find("toleft");
		toup = GameObject.Find("toup");
		todown = GameObject.Find("todown");
		right = GameObject.Find("right");
		left = GameObject.Find("left");
		up = GameObject.Find("up");
		down = GameObject.Find("down");
		
		go = true;
		// Blocked steps call audio.Play on this source; with playOnAwake off it stays silent until
		// then.
		gameObject.AddComponent<AudioSource>();
	 	gameObject.GetComponent<AudioSource>().playOnAwake = false;
	}
	
	void OnMouseDown () {
		GameObject.Find("but_invent").GetComponent<InventButton>().SendMessage("PanelUp");
		pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						
			// The arrows ring the click point one step (2.56) away on x and z at height 8; a click
			// at x 10, z 4 puts toright at (12.56, 8, 4).
			toright.transform.position = new Vector3 (pos2.x + 2.56f, 8, pos2.z);
			toleft.transform.position = new Vector3 (pos2.x - 2.56f, 8, pos2.z);			
			toup.transform.position = new Vector3 (pos2.x, 8, pos2.z + 2.56f);
			todown.transform.position = new Vector3 (pos2.x, 8, pos2.z - 2.56f);
	}
	
	void OnMouseOver () {
		// Holding the button repeats a step each time the previous gogo ends, after its 0.03 s
		// wait.
		if (go && gogogo && Input.GetMouseButton(0)) {
			StartCoroutine(gogo());
		}
	}
	
	public IEnumerator gogo () {
		gogogo = false;
		yield return new WaitForSeconds(0.03f);
		pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		// Only the block matching this arrow's name runs; the mover's flower flag allows the step,
		// and when it is false this arrow's sound plays instead.
		if (gameObject.name == "toright" && LetsGO) {
			if (GameObject.Find("right").GetComponent<GoRight>().flower) {
				// Teleport.teleportGo clears Collide again after the jump.
				if(GameObject.Find("right").GetComponent<GoRight>().collname == "teleport") {
					GameObject.Find ("right").GetComponent<GoRight>().Collide = true;
				}
				
				// All four arrows move by one step together, so they stay ringed around the new
				// spot.
				toright.transform.position = new Vector3 (toright.transform.position.x + 2.56f, 8, toright.transform.position.z);
				toleft.transform.position = new Vector3 (toleft.transform.position.x + 2.56f, 8, toleft.transform.position.z);
				toup.transform.position = new Vector3 (toup.transform.position.x + 2.56f, 8, toup.transform.position.z);
				todown.transform.position = new Vector3 (todown.transform.position.x + 2.56f, 8, todown.transform.position.z);
				
				StartCoroutine(UpDownOn(0.3f));
			} else {audio.Play ();}
		}
				
		if (gameObject.name == "toleft" && LetsGO) {
			if (GameObject.Find("left").GetComponent<GoLeft>().flower) {
				if(GameObject.Find("left").GetComponent<GoLeft>().collname == "teleport") {
					GameObject.Find ("left").GetComponent<GoLeft>().Collide = true;
				}
				
				toright.transform.position = new Vector3 (toright.transform.position.x - 2.56f, 8, toright.transform.position.z);
				toleft.transform.position = new Vector3 (toleft.transform.position.x - 2.56f, 8, toleft.transform.position.z);
				toup.transform.position = new Vector3 (toup.transform.position.x - 2.56f, 8, toup.transform.position.z);
				todown.transform.position = new Vector3 (todown.transform.position.x - 2.56f, 8, todown.transform.position.z);		
				
				StartCoroutine(UpDownOn(0.3f));
			} else {audio.Play ();}
		}		
		
		if (gameObject.name == "toup" && LetsGO) {
			if (GameObject.Find("up").GetComponent<GoUp>().flower) {
				if(GameObject.Find("up").GetComponent<GoUp>().collname == "teleport") {
					GameObject.Find ("up").GetComponent<GoUp>().Collide = true;
				}
				
				toright.transform.position = new Vector3 (toright.transform.position.x, 8, toright.transform.position.z + 2.56f);
				toleft.transform.position = new Vector3 (toleft.transform.position.x, 8, toleft.transform.position.z + 2.56f);
				toup.transform.position = new Vector3 (toup.transform.position.x, 8, toup.transform.position.z + 2.56f);
				todown.transform.position = new Vector3 (todown.transform.position.x, 8, todown.transform.position.z + 2.56f);
				
				StartCoroutine(LeftRightOn(0.3f));
			} else {audio.Play ();}
		}	

		if (gameObject.name == "todown" && LetsGO) {
			if (GameObject.Find("down").GetComponent<GoDown>().flower) {
				if(GameObject.Find("down").GetComponent<GoDown>().collname == "teleport") {
					GameObject.Find ("down").GetComponent<GoDown>().Collide = true;
				}
				
				toright.transform.position = new Vector3 (toright.transform.position.x, 8, toright.transform.position.z - 2.56f);
				toleft.transform.position = new Vector3 (toleft.transform.position.x, 8, toleft.transform.position.z - 2.56f);
				toup.transform.position = new Vector3 (toup.transform.position.x, 8, toup.transform.position.z - 2.56f);
				todown.transform.position = new Vector3 (todown.transform.position.x, 8, todown.transform.position.z - 2.56f);	
				
				StartCoroutine(LeftRightOn(0.3f));
			} else {audio.Play ();}
		}			
		
		// The mover gets its message whenever LetsGO holds, even if flower stopped the arrow shift
		// above.
		if (gameObject.name == "toright" && LetsGO) {
			GameObject.Find ("right").GetComponent<GoRight>().SendMessage("ToRight",1);
		}
		
		if (gameObject.name == "toleft" && LetsGO) {
			GameObject.Find ("left").GetComponent<GoLeft>().SendMessage("ToLeft",1);
		}
		
		if (gameObject.name == "toup" && LetsGO) {
			GameObject.Find ("up").GetComponent<GoUp>().SendMessage("ToUp",1);
		}
		
		if (gameObject.name == "todown" && LetsGO) {
			GameObject.Find ("down").GetComponent<GoDown>().SendMessage("ToDown",1);
		}
		// Released only after the message, so the next OnMouseOver can start another step.
		gogogo = true;
	}
	
	public IEnumerator UpDownOn(float time) {
		// Runs synchronously up to the wait, so the pair is locked before gogo goes on.
		toup.GetComponent<Toleft>().LetsGO = false;
		todown.GetComponent<Toleft>().LetsGO = false;
		yield return new WaitForSeconds(time);
		toup.GetComponent<Toleft>().LetsGO = true;
		todown.GetComponent<Toleft>().LetsGO = true;
	}

	public IEnumerator LeftRightOn(float time) {
		toleft.GetComponent<Toleft>().LetsGO = false;
		toright.GetComponent<Toleft>().LetsGO = false;
		yield return new WaitForSeconds(time);
		toleft.GetComponent<Toleft>().LetsGO = true;
		toright.GetComponent<Toleft>().LetsGO = true;
	}
}
