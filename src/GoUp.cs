/*
 * A probe that rides one tile above the hero: the triggers it enters decide whether an upward step
 * is open, and ToUp makes that step. On a step it tweens the hero onto the probe's tile, puts
 * Sphere_shot there, and shifts share and all four probes 2.56 on z, so the probes keep their
 * places around the hero. It also holds the left and right probes off for 0.3 s through goon, and
 * it moves Global's flower-number state on toward achievement 5.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Probe above the hero, following the same rules as GoDown but stepping +2.56 on z.
/// </summary>
public class GoUp : MonoBehaviour {
	public bool go;
	public GameObject right;
	public GameObject left;
	public GameObject up;
	public GameObject down;
	public GameObject share;
	public GameObject share_shot;
	public GameObject flowertriger;
	/// <summary>
	/// True when the tile last entered lets the hero step up; ToUp moves nothing while it is false.
	/// </summary>
	public bool flower;
	/// <summary>
	/// Set to 1 by a Cube or an Up-blocking mark and back to 0 by a new tile's reset; ToUp does not
	/// read it.
	/// </summary>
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
		StartCoroutine("Shot",0.3f);  
		global = GameObject.Find("GLOBAL");
	}
	
	IEnumerator Shot() {
		yield return new WaitForSeconds(0.5f);
		share_shot = GameObject.Find("Sphere_shot");
	}
	
	/// <summary>
	/// The first trigger at a new Time.time resets flower to true, and later triggers at that same
	/// time can only clear it, so any blocker among one tile's triggers wins, whatever order they
	/// come in. For example, an ozer and then a NoUp at the same time: the ozer resets, the NoUp
	/// clears, and flower ends false. A Cube clears without resetting but still marks the time.
	/// </summary>
	private void OnTriggerEnter (Collider coll) {
		collname = coll.name;
		if(Collide==false){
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
			
			// Marks that block upward moves clear flower and set trigdetect 1; reka, kamen, Frog
			// and the M marks clear only flower.
			if(coll.gameObject.name=="NoUp"||
				coll.gameObject.name=="NoUpNoLeft"||
				coll.gameObject.name=="NoUpNoRight"||
				coll.gameObject.name=="NoDownNoUp"||
				coll.gameObject.name=="NoUpDownRight"||
				coll.gameObject.name=="NoLeftUpRight"||
				coll.gameObject.name=="NoLeftDownUp"||
				coll.gameObject.name=="NoLeftRightUp"){
				flower= false;
                trigdetect = 1;
            }	
			
			if(coll.gameObject.name=="reka"||
				coll.gameObject.name=="MNoUp"||
				coll.gameObject.name=="MNoUpNoLeft"||
				coll.gameObject.name=="MNoUpNoRight"||
				coll.gameObject.name=="MNoDownNoUp"){
				flower= false;
			}
			
			if(coll.name=="Frog"){
				flower= false;
			}
		}
	}	
  
  private void ToUp () {
	if(go){
	  // The sideways probes are turned off even when the step is refused; goon turns them back on
	  // after 0.3 s either way.
	  left.GetComponent<GoLeft>().go = false;
	  right.GetComponent<GoRight>().go = false;
	  StartCoroutine(goon()); 
	  if(flower){
		share_shot = GameObject.Find("Sphere_shot");
		// The hero and Sphere_shot are placed by up's position before the probes move, which is
		// the tile being entered; moving the probes first would aim both one tile too far.
		iTween.MoveTo(pers, iTween.Hash("position", new Vector3(up.transform.localPosition.x, 8, up.transform.localPosition.z),
		                                "time", 0.3, "easetype", iTween.EaseType.easeOutBack));
		share_shot.transform.localPosition = new Vector3 (up.transform.localPosition.x, 
	                                                                 4, 
	                                                                 up.transform.localPosition.z);
		share.transform.localPosition = new Vector3 (share.transform.localPosition.x,
		                                             share.transform.localPosition.y,
		                                             share.transform.localPosition.z+2.56f);
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 
	                                                                 2, 
	                                                                 right.transform.localPosition.z+2.56f);
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 
	                                                                 2, 
	                                                                 left.transform.localPosition.z+2.56f);
		down.transform.localPosition = new Vector3 (down.transform.localPosition.x, 
	                                                                 2, 
	                                                                 down.transform.localPosition.z+2.56f);
		up.transform.localPosition = new Vector3 (up.transform.localPosition.x, 
	                                                                 2, 
	                                                                 up.transform.localPosition.z+2.56f);
		// Row 2 of the sprite sheet is the up-walk animation.
		pers.GetComponent<AnimatedTextureUV>().rowNumber = 2;
		pers.GetComponent<AnimatedTextureUV>().fps = 15;
		pers.GetComponent<AnimatedTextureUV>().SendMessage ("pers", 3f);
		
		// Until Achivka5 is saved as 1, each step sets flowernumberstate to flowernumber plus one
		// for 0 to 4 (2 gives 3); above 4 the state is left as it is.
		if(PlayerPrefs.GetInt("Achivka5")==0){
			if(global.GetComponent<Global>().flowernumber==0)global.GetComponent<Global>().flowernumberstate = 1;
			if(global.GetComponent<Global>().flowernumber==1)global.GetComponent<Global>().flowernumberstate = 2;
			if(global.GetComponent<Global>().flowernumber==2)global.GetComponent<Global>().flowernumberstate = 3;
			if(global.GetComponent<Global>().flowernumber==3)global.GetComponent<Global>().flowernumberstate = 4;
			// At 4 the achievement is saved at once; its popup shows only while AchivWin is false,
			// and then Achivka[4] goes back to 0.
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
  
  /// <summary>
  /// Waits as long as the hero's tween, then turns both sideways probes back on, whatever go they
  /// had before ToUp.
  /// </summary>
  public IEnumerator goon() {
    yield return new WaitForSeconds(0.3f);
    left.GetComponent<GoLeft>().go = true;
	right.GetComponent<GoRight>().go = true;
 }
	
	private void Update () {
	
	}
}
