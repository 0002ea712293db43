/*
 * Decides whether the player may step one tile left and performs the step. Triggers entering this
 * object set flower: true when the tile is free, false when it holds a Cube, kamen, reka, Frog or
 * a tile barring the left side. ToLeft acts only while go is set: it clears go on the up and down
 * triggers for 0.3 seconds and, if flower holds, tweens pers to the left trigger and shifts share
 * and all four triggers 2.56 along -x. Successful steps also feed the five-flower achievement kept
 * in GLOBAL.
 */
using System.Collections;
using UnityEngine;

public class GoLeft : MonoBehaviour {
	public bool go;
	public GameObject right;
	public GameObject left;
	public GameObject up;
	public GameObject down;
	public GameObject share;
	public GameObject share_shot;
	public GameObject flowertriger;
	public bool flower;
	public int trigdetect;
	public GameObject pers;
	public string collname;
	public string GameObjectName;
	public GameObject global;
	public bool Collide;
	// The time of the last trigger taken; the triggers of one tile all come at the same time.
	float enteredAt = -1;
	
	private void Start () {
		flower = true;
		trigdetect = 0;
		// Shot fetches Sphere_shot after 0.5 seconds; ToLeft fetches it again before each step.
		StartCoroutine("Shot",0.3f);  
		global = GameObject.Find("GLOBAL");
	}
	IEnumerator Shot() {
		yield return new WaitForSeconds(0.5f);
		share_shot = GameObject.Find("Sphere_shot");
	}
	
	/// <summary>
	/// The first enter of a tile resets flower and each blocker on it clears it; Collide freezes the
	/// last result.
	/// </summary>
	private void OnTriggerEnter (Collider coll) {
		collname = coll.name;	
		if(Collide==false){
			// Every name seen while Collide is false is logged with a LEFT prefix.
			Debug.Log("LEFT="+coll.gameObject.name);
			if(coll.gameObject.name=="Cube"){
				flower= false;
				trigdetect = 1;	
			}
			else if(Time.time!=enteredAt){
				flower= true;
                trigdetect = 0;
            }	
			enteredAt = Time.time;
			
			if(coll.gameObject.name=="kamen"){
				flower= false;
				}
			
			// Left-barring tiles set trigdetect to 1 as Cube does; reka and the MNo names only
			// clear flower.
			if(coll.gameObject.name=="NoLeft"||
				coll.gameObject.name=="NoDownNoLeft"||
				coll.gameObject.name=="NoUpNoLeft"||
				coll.gameObject.name=="NoRightNoLeft"||
				coll.gameObject.name=="NoLeftRightDown"||
				coll.gameObject.name=="NoLeftDownUp"||
				coll.gameObject.name=="NoLeftRightUp"||
				coll.gameObject.name=="NoLeftUpRight"){
				flower= false;
				trigdetect = 1;	
			}	
			
			if(coll.gameObject.name=="reka"||
			   coll.gameObject.name=="MNoLeft"||
				coll.gameObject.name=="MNoDownNoLeft"||
				coll.gameObject.name=="MNoUpNoLeft"||
				coll.gameObject.name=="MNoRightNoLeft"){
				flower= false;
			}	
			
			if(coll.name=="Frog"){
				flower= false;
			}
		}
	}	
	
  private void ToLeft () {
	// go is cleared for 0.3 seconds by GoDown's lock during a down move.
	if(go){	
		  up.GetComponent<GoUp>().go = false;
		  down.GetComponent<GoDown>().go = false;
		  // The vertical triggers are locked whether or not the step happens.
		  StartCoroutine(goon()); 
		  if(flower){	  
			share_shot = GameObject.Find("Sphere_shot");
			// pers heads to left's current x and z at height 8, before left is moved.
			iTween.MoveTo(pers, iTween.Hash("position", new Vector3(left.transform.localPosition.x, 8, left.transform.localPosition.z),
			                                "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
			share_shot.transform.localPosition = new Vector3 (left.transform.localPosition.x,
				                                                 4,
				                                                 left.transform.localPosition.z);
			// Each shift is -2.56 in x, one tile, and the triggers' y is pinned at 2.
			share.transform.localPosition = new Vector3 (share.transform.localPosition.x-2.56f,
				                                             share.transform.localPosition.y,
				                                             share.transform.localPosition.z);
			right.transform.localPosition = new Vector3 (right.transform.localPosition.x-2.56f, 
		                                                                 2, 
		                                                                 right.transform.localPosition.z);
			left.transform.localPosition = new Vector3 (left.transform.localPosition.x-2.56f, 
		                                                                 2, 
		                                                                 left.transform.localPosition.z);
			down.transform.localPosition = new Vector3 (down.transform.localPosition.x-2.56f, 
		                                                                 2, 
		                                                                 down.transform.localPosition.z);
			up.transform.localPosition = new Vector3 (up.transform.localPosition.x-2.56f, 
		                                                                 2, 
		                                                                 up.transform.localPosition.z);
			// Row 0 at 15 fps animates the left step.
			pers.GetComponent<AnimatedTextureUV>().rowNumber = 0;
			pers.GetComponent<AnimatedTextureUV>().fps = 15;
			pers.GetComponent<AnimatedTextureUV>().SendMessage ("pers", 3f);
			
			// flowernumberstate is set to flowernumber plus one for 0 to 4; reaching 4 stores
			// Achivka5, marks Achivka[4] and shows AchiWin5 unless AchivWin is already true.
			if(PlayerPrefs.GetInt("Achivka5")==0){
				if(global.GetComponent<Global>().flowernumber==0)global.GetComponent<Global>().flowernumberstate = 1;
				if(global.GetComponent<Global>().flowernumber==1)global.GetComponent<Global>().flowernumberstate = 2;
				if(global.GetComponent<Global>().flowernumber==2)global.GetComponent<Global>().flowernumberstate = 3;
				if(global.GetComponent<Global>().flowernumber==3)global.GetComponent<Global>().flowernumberstate = 4;
				if(global.GetComponent<Global>().flowernumber==4){
					global.GetComponent<Global>().flowernumberstate = 5;
						PlayerPrefs.SetInt("Achivka5",1);
						Debug.Log("5CVETKOV");
					GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[4] = 1;
					if(GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin==false){
						GameObject Ach = Instantiate(Resources.Load("prefabs/achivment/AchiWin5")) as GameObject;
						GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[4] = 0;
						GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin = true;
						if(PlayerPrefs.GetInt("Sound")==1)Ach.GetComponent<AudioSource>().audio.volume = 0;
						if(PlayerPrefs.GetInt("Sound")==2)Ach.GetComponent<AudioSource>().audio.volume = 1;
						Ach.GetComponent<AudioSource>().Play();
						iTween.ScaleTo (Ach,iTween.Hash
							("x", 1, "y", 1, "z", 1
								,"time",0.5f, "easetype", iTween.EaseType.easeOutElastic));
					}
				}
			}
		  }
	}
  }
  
  public IEnumerator goon() {
    yield return new WaitForSeconds(0.3f);
    up.GetComponent<GoUp>().go = true;
	down.GetComponent<GoDown>().go = true;
 }
	
	private void Update () {
	
	}
}
