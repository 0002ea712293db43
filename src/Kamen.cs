/*
 * Makes a stone the player can press and hold, and shares that state through the Global component
 * on the object named "GLOBAL". Pressing hands the stone to the four neighbour probes as their
 * share_shot and lifts the probes to height 2.4 around it. It also shifts the four direction
 * markers 5 units along −z. Releasing plays the reverse steps and parks the probes at −4 again.
 * The collUp, rylUp and objectDown coroutines move the probes or the stone for a fixed series of
 * delays. OnTriggerExit starts collUp, and Global.kamendown keeps collUp from starting again until
 * a marker trigger resets that counter.
 */
using UnityEngine;
using System.Collections;

public class Kamen : MonoBehaviour {

/// <summary>
/// Neighbour probes one cell (2.56) away on each side; they are parked at y=−4 and active at y=2.4.
/// </summary>
public GameObject right_kamen;
public GameObject left_kamen;
public GameObject up_kamen;
public GameObject down_kamen;
    /// <summary>
    /// Handed to every probe as share_shot on press, so a probe's move (such as GoUpKamen.ToUp)
    /// positions this object under the cell moved to.
    /// </summary>
    public GameObject kamen;
/// <summary>
/// Start overwrites these four with GameObject.Find results, so values set in the inspector do not
/// last.
/// </summary>
public GameObject right;
public GameObject left;
public GameObject up;
public GameObject down;

	public string name;
	/// <summary>
	/// Local copy only; OnTriggerEnter checks Global.mousdown instead.
	/// </summary>
	public bool mousdown; 
	public int kamendown;
	//-------звук
	public AudioClip Put;
	public AudioClip Up;
	/// <summary>
	/// StoneUp is shown while the stone is not held and StoneDown while it is.
	/// </summary>
	public GameObject StoneUp; 
	public GameObject StoneDown;

	/// <summary>
	/// Hides this object's own renderer and parks the probes one cell around it. A stone at x=5.12,
	/// z=0 puts right_kamen at (7.68, −4, 0) and down_kamen at (5.12, −4, −2.56).
	/// </summary>
	void Start() {     
		down=GameObject.Find("down");
		right=GameObject.Find("right");
		up=GameObject.Find("up");
		left=GameObject.Find("left");
		gameObject.renderer.enabled=false; 
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,-4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,-4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z+2.56f);          
	}                                                                   
	//-------------------------
	void OnTriggerEnter(Collider coll) {
		// While no stone is held, a direction marker that enters sets the flash counter back to 0,
		// so the next probe exit can flash again.
		if (!GameObject.Find ("GLOBAL").GetComponent<Global>().mousdown) {
			if (coll.name == "right" || coll.name == "left" || coll.name == "up" || coll.name == "down") {
				GameObject.Find ("GLOBAL").GetComponent<Global>().kamendown=0;
			}
		}     
	}
	//---------------------
	void OnTriggerExit(Collider coll) {
		// Unlike OnTriggerEnter, a marker exit resets the counter whether or not a stone is held.
		if (coll.name == "right" || coll.name == "left" || coll.name == "up" || coll.name == "down") {
			GameObject.Find("GLOBAL").GetComponent<Global>().kamendown=0;    
		} 
		// A neighbour probe leaving, with kamendown still 0, triggers the probe flash; collUp
		// increments kamendown as it starts, so later exits, during the flash or after it, do not
		// restart it until the counter is reset.
		if (coll.name == "right_kamen" || coll.name == "left_kamen" || coll.name == "up_kamen" || coll.name == "down_kamen") {
			if (GameObject.Find ("GLOBAL").GetComponent<Global>().kamendown == 0) {
				StartCoroutine (collUp()); 
			}
		}
	}   
	//---------------------------  
	void OnMouseEnter() {
	} 
	//-----------------------------mou
	void OnMouseDown() { 
		// Swaps to the "held" sprite before the probes are lifted.
		StoneUp.renderer.enabled=false;
		StoneDown.renderer.enabled=true;
		mousdown = true; 
		audio.clip = Up; 
		audio.Play ();

		GameObject.Find ("GLOBAL").GetComponent<Global>().mousdown=true;
			// share_shot is assigned here before the probes are lifted, so each probe already has
			// its target when it starts detecting cells.
			right_kamen.GetComponent<GoRightKamen>().share_shot = kamen;
			left_kamen.GetComponent<GoLeftKamen>().share_shot = kamen;
            down_kamen.GetComponent<GoDownKamen>().share_shot = kamen;
            up_kamen.GetComponent<GoUpKamen>().share_shot = kamen;    


			Debug.Log ("MouseDown Kamen");          
			// MoveBy with time 0 shifts each marker 5 units along −z at once. OnMouseUp moves them
			// back by +5, so every press needs a matching release or the markers drift.
			iTween.MoveBy(GameObject.Find("right"),iTween.Hash("z",-5f,"time",0f));
			iTween.MoveBy(GameObject.Find("left"),iTween.Hash("z",-5f,"time",0f));
			iTween.MoveBy(GameObject.Find("up"),iTween.Hash("z",-5f,"time",0f));
			iTween.MoveBy(GameObject.Find("down"),iTween.Hash("z",-5f,"time",0f));

		    // Lifts the probes to the active height 2.4 around the stone's current position.
		    right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,2.4f,gameObject.transform.position.z); 
			left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,2.4f,gameObject.transform.position.z);  
			down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z-2.56f);
			up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z+2.56f);         
	} 
	//----------------------------------- mouseup

	void OnMouseUp() {    
		StoneUp.renderer.enabled=true;
		StoneDown.renderer.enabled=false;

		mousdown = false; 
		GameObject.Find ("GLOBAL").GetComponent<Global>().mousdown=false;
		audio.clip = Put;   
		audio.Play ();
		//---обратно--R
			iTween.MoveBy(GameObject.Find("right"),iTween.Hash("z",5f,"time",0f));
			iTween.MoveBy(GameObject.Find("left"),iTween.Hash("z",5f,"time",0f));
			iTween.MoveBy(GameObject.Find("up"),iTween.Hash("z",5f,"time",0f));
			iTween.MoveBy(GameObject.Find("down"),iTween.Hash("z",5f,"time",0f));

        // Turns collision detection on again for the right marker's Rigidbody.
        right.GetComponent<Rigidbody>().detectCollisions=true;
        //--- - стало передней частью - вернуть на место 
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.55f,-4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.55f,-4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z+2.56f);         
	}   
	//----выше камня - на время установки      
	public IEnumerator objectDown() {                
		gameObject.transform.localPosition = new Vector3(gameObject.transform.position.x,-20f,gameObject.transform.position.z); 
        yield return new WaitForSeconds(0.1f);  
        gameObject.transform.localPosition =new Vector3(gameObject.transform.position.x, 2.1f, gameObject.transform.position.z);
	}                                               
	//-----при установке  
    public IEnumerator rylUp() {
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,2.4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,2.4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z+2.56f);
	
		yield return new WaitForSeconds(0.1f);
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,-4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,-4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z+2.56f);
		
		yield return new WaitForSeconds(0.15f);       
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,2.4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,2.4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z+2.56f);

		yield return new WaitForSeconds(0.2f);  
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,-4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,-4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z+2.56f);
	}         
    //-----задыхаюсь при колизии
	public IEnumerator collUp() {        
		// Counts started flashes so OnTriggerExit does not start another while kamendown is
		// nonzero.
		GameObject.Find("GLOBAL").GetComponent<Global>().kamendown++;
		// Same flash with longer steps: up for 0.1 s, down for 0.2 s, up for 0.3 s, then parked,
		// 0.6 s in all. Each step reads the stone's position again, so the probes follow the stone
		// if it moves during the flash.
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,2.4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,2.4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z+2.56f);
		yield return new WaitForSeconds(0.1f);     
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,-4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,-4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z+2.56f); 
		yield return new WaitForSeconds(0.2f);
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,2.4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,2.4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,2.4f,gameObject.transform.position.z+2.56f);
		yield return new WaitForSeconds(0.3f);     
		right_kamen.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,-4f,gameObject.transform.position.z); 
		left_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x-2.56f,-4f,gameObject.transform.position.z);  
		down_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z-2.56f);
		up_kamen.transform.localPosition = new Vector3 (gameObject.transform.position.x,-4f,gameObject.transform.position.z+2.56f);
	} 
	//----------------
	void Update () {  
	}


}
