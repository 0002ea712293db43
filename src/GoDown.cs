using System.Collections;
using UnityEngine;

public class GoDown : MonoBehaviour {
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
		StartCoroutine("Shot",0.3f);  
		global = GameObject.Find("GLOBAL");
	}
	
	IEnumerator Shot() {
		yield return new WaitForSeconds(0.5f);
		share_shot = GameObject.Find("Sphere_shot");
	}
	
	/// <summary>
	/// The first enter of a tile resets flower and each blocker entered with it clears it, in any
	/// order; an exit never resets it.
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
			
			// Tiles that bar the down side also set trigdetect to 1; the reka and MNoDown names
			// below only clear flower.
			if(coll.gameObject.name=="NoDown"||
				coll.gameObject.name=="NoDownNoLeft"||
				coll.gameObject.name=="NoDownNoRight"||
				coll.gameObject.name=="NoDownNoUp"||
				coll.gameObject.name=="NoLeftRightDown"||
				coll.gameObject.name=="NoLeftDownUp"||
				coll.gameObject.name=="NoUpDownRight"){
				flower= false;
                trigdetect = 1;
            }	
			
			if(coll.gameObject.name=="reka"||
				coll.gameObject.name=="MNoDown"||
				coll.gameObject.name=="MNoDownNoLeft"||
				coll.gameObject.name=="MNoDownNoRight"||
				coll.gameObject.name=="MNoDownNoUp"){
				flower= false;
			}
			
			if(coll.name=="Frog"){
				flower= false;
			}
		}
	}	
  
  private void ToDown () {
	// A left move clears go for 0.3 seconds through GoLeft's lock.
	if(go){
	  left.GetComponent<GoLeft>().go = false;
	  right.GetComponent<GoRight>().go = false;
	  // Left and right are locked even when flower is false; goon frees them after 0.3 seconds,
	  // the length of the tween.
	  StartCoroutine(goon()); 
	  if(flower){
		share_shot = GameObject.Find("Sphere_shot");
		// The target is down's x and z as they are before the shift below, at height 8.
		iTween.MoveTo(pers, iTween.Hash("position", new Vector3(down.transform.localPosition.x, 8, down.transform.localPosition.z),
		                                "time", 0.3, "easetype", iTween.EaseType.easeOutBack));
		share_shot.transform.localPosition = new Vector3 (down.transform.localPosition.x, 
	                                                                 4, 
	                                                                 down.transform.localPosition.z);
		// share and each of the four triggers move -2.56 in z, one tile, which keeps their layout;
		// the triggers' y is set to 2.
		share.transform.localPosition = new Vector3 (share.transform.localPosition.x,
		                                             share.transform.localPosition.y,
		                                             share.transform.localPosition.z-2.56f);
		right.transform.localPosition = new Vector3 (right.transform.localPosition.x, 
	                                                                 2, 
	                                                                 right.transform.localPosition.z-2.56f);
		left.transform.localPosition = new Vector3 (left.transform.localPosition.x, 
	                                                                 2, 
	                                                                 left.transform.localPosition.z-2.56f);
		down.transform.localPosition = new Vector3 (down.transform.localPosition.x, 
	                                                                 2, 
	                                                                 down.transform.localPosition.z-2.56f);
		up.transform.localPosition = new Vector3 (up.transform.localPosition.x, 
	                                                                 2, 
	                                                                 up.transform.localPosition.z-2.56f);
		// The down step plays row 3 of the animation at 15 fps.
		pers.GetComponent<AnimatedTextureUV>().rowNumber = 3;
		pers.GetComponent<AnimatedTextureUV>().fps = 15;
		pers.GetComponent<AnimatedTextureUV>().SendMessage ("pers", 3f);
		
		// Until Achivka5 is earned, flowernumberstate becomes flowernumber plus one for values 0
		// to 4; at 4 it becomes 5, and the achievement is stored and shown unless another popup is
		// up. For example, flowernumber 2 gives state 3; values of 5 or more change nothing.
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
    left.GetComponent<GoLeft>().go = true;
	right.GetComponent<GoRight>().go = true;
 }
	
	private void Update () {
	
	}
}
