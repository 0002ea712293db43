/*
 * Runs one clickable level object. At start it names itself from its inspector flags, spawns
 * particle and sound objects for fire or water, and registers with the HINT object. When Sphere2
 * enters, the object is counted in GLOBAL's countobject, the fire and water effects are settled
 * through Sphere2's Center component, and its Exit flag is reported. Other named colliders switch
 * off its BoxCollider, move it, or tint its Obstacle. A mouse click hands a move to
 * Center.TakeInstans and, on the first click, places helper markers. Releasing the mouse raises
 * the markers and schedules a shared particle pause.
 */
using UnityEngine;
using System.Collections;

public class DestroyOzer : MonoBehaviour {
	public bool Point;
	public GameObject Obstacle;
	public GameObject Sphere;
	public bool Exit;
	public Material MatDef;
	/// <summary>
	/// Cleared on each trigger entry and set on each exit. ObstacleRed and Matreplace read it after
	/// their delays to tell which event came last.
	/// </summary>
	private bool ChangeMat;
	public GameObject hints, hints_kamen;
	public GameObject Global;

	public bool Cube, noup, nodown, noright, noleft;
	/// <summary>
	/// Static, so every instance shares it. While one pause wait is running, pause calls on any
	/// other instance do nothing.
	/// </summary>
	public static bool pauseGrow;
	public bool fire,water, reka, pesok,winnerpoint;
	public GameObject Pfire, Pwater;
	/// <summary>
	/// Collname and ExitCollname hold the names of the last entering and leaving colliders. MyName
	/// is recorded when most or kamen enters.
	/// </summary>
	public string Collname, ExitCollname,MyName;
	
	/// <summary>
	/// World position saved when most or kamen enters and restored when most, kamen or Cube leaves.
	/// </summary>
	public Vector3 pos;
	public float emisrate;
	/// <summary>
	/// Slot this object fills in CreateFile.objects, and the value written into CreateFile.m when
	/// Sphere2 enters.
	/// </summary>
	public int numberhint;
	public int advanteg;
	public Component GlobalComponent;
	void Start () {
		// OnTriggerEnter reads Global without a null check, so trigger handling depends on GLOBAL
		// being found here.
		if(GameObject.Find("GLOBAL")!=null){Global=GameObject.Find("GLOBAL");GlobalComponent=Global.GetComponent<Global>();}
		// Names are assigned in the order reka, pesok, fire, water, so when several flags are set
		// the later one wins. obstacle() below can replace all of them.
		if(reka){name="reka";}
	if (pesok){
			// The sand prefab takes this object's x and z at a fixed height of 6.
			GameObject sand=Instantiate(Resources.Load("prefabs/pesokN")) as GameObject;
			sand.transform.position=new Vector3(gameObject.transform.position.x,6f,gameObject.transform.position.z);
			name="pesok";
	}	if (fire){
			name="fire";
			var pos = gameObject.transform.position;
			// Kept in Pfire so OnTriggerEnter can stop its emission later. It sits at height 9,
			// turned 90 degrees about y.
			Pfire= Instantiate(Resources.Load("prefabs/pfire"),new Vector3(pos.x,9,pos.z), Quaternion.Euler(0, 90, 0)) as GameObject;
			// The audio property used later plays this added source. With playOnAwake off, it
			// stays silent until Sphere2 enters.
			gameObject.AddComponent<AudioSource>();
			gameObject.GetComponent<AudioSource>().playOnAwake=false;
			gameObject.GetComponent<AudioSource>().audio.clip=Resources.Load("Sounds/Wirble") as AudioClip;
	}	if (water){
			name="water"; 
			gameObject.AddComponent<AudioSource>();
			gameObject.GetComponent<AudioSource>().playOnAwake=false;
			gameObject.GetComponent<AudioSource>().audio.clip=Resources.Load("Sounds/WhooUp") as AudioClip;
		var pos = gameObject.transform.position;
		Pwater= Instantiate(Resources.Load("prefabs/pwater"),new Vector3(pos.x,9,pos.z), Quaternion.Euler(0, 90, 0)) as GameObject;
	}
		Sphere = GameObject.Find("Sphere2");
		// Cached shared material that Matreplace puts back after the tint tweens.
		if(Obstacle!=null){MatDef = Obstacle.renderer.sharedMaterial;}
		// Runs after the flag-based naming, so a Cube or blocked-direction name replaces a fire,
		// water, pesok or reka name.
		obstacle();
		StartCoroutine(FindHint());
	} 
	/// <summary>
	/// After one second, stores this object at slot numberhint of CreateFile.objects on HINT. Cube
	/// objects are skipped, and nothing happens if HINT is absent.
	/// </summary>
	public IEnumerator FindHint(){ yield return new WaitForSeconds(1);
	if(!Cube){
		if(GameObject.Find("HINT")!=null){var hint = GameObject.Find ("HINT");
			hint.GetComponent<CreateFile> ().objects[numberhint] = gameObject;
		}
		}
	}
	void obstacle(){
		// Maps the four blocked-direction flags to a name. Combinations not listed, such as all
		// four or none set, keep the current name. Example: noup and nodown alone give NoDownNoUp.
		if (Cube) {name = "Cube" ;} else {
			if (noup && !nodown && !noright && !noleft) {name = "NoUp" ;}
			if (noup && nodown && !noright && !noleft) {name = "NoDownNoUp" ;}
			if (noup && nodown && noright && !noleft) {name = "NoUpDownRight" ;}
			if (!noup && nodown && noright && noleft) {name = "NoLeftRightDown" ;}
			if (noup && !nodown && noright && noleft) {	name = "NoLeftRightUp" ;}
			if (!noup && !nodown && noright && noleft) {name = "NoRightNoLeft" ;}
			if (!noup && !nodown && !noright && noleft) {name = "NoLeft" ;}
			if (!noup && !nodown && noright && !noleft) {name = "NoRight" ;}
			if (!noup && nodown && !noright && !noleft) {name = "NoDown" ;}}
	}
	/// <summary>
	/// Several checks below can run for the same entry, and their order matters because countobject
	/// is read, then incremented, then read again.
	/// </summary>
	void OnTriggerEnter(Collider ozer){
			// On sand, anything entering stops Sphere_shot from emitting.
			if(pesok){if(GameObject.Find("Sphere_shot")!=null){GameObject.Find("Sphere_shot").GetComponent<ParticleSystem>().emissionRate = 0;}}
			// Any of these names switches this object's trigger off, which also prevents hint
			// recording when Sphere2 enters later.
			if (ozer.name == "MNoRight" || ozer.name == "MNoDownNoRight" || ozer.name == "MNoUpNoRight" ||
			    ozer.name == "MNoRightNoLeft" || ozer.name == "MNoUp" || ozer.name == "MNoUpNoLeft" ||
			    ozer.name == "MNoDownNoUp" || ozer.name == "MNoLeft" || ozer.name == "MNoDownNoLeft" ||
			    ozer.name == "MNoUpNoLeft" || ozer.name == "MNoDown" || ozer.name == "NoDown" ||
			    ozer.name == "NoLeft" || ozer.name == "NoRight" || ozer.name == "NoUp"||
				ozer.name == "m_right" || ozer.name == "m_left" || ozer.name == "m_down" || ozer.name == "m_up" || ozer.name == "indown" ||
				ozer.name == "inup" || ozer.name == "inleft" || ozer.name == "inright" || ozer.name == "Gorizontal") 
			{gameObject.GetComponent<BoxCollider>().enabled = false; }
			// Outside water levels, an entering kamen is given this object's hints_kamen.
			if(!Global.GetComponent<Global>().WaterLevel){if(ozer.name=="kamen"){ozer.GetComponent<GoToKamen>().hint_kamen=hints_kamen;}}
		if (ozer.name == "Sphere2"){		
				if (hints!=null){Destroy(hints);}
				// Writes numberhint at index countobject before countobject is incremented below.
				// The first object Sphere2 reaches fills slot 0, the next slot 1, and so on.
				if(gameObject.GetComponent<BoxCollider>().enabled && GameObject.Find("HINT")!=null){
					var hint= GameObject.Find ("HINT");
					hint.GetComponent<CreateFile>().m [Global.GetComponent<Global>().countobject]=numberhint;
				}
				if (water){	
						// A Sound preference of 1 mutes and 2 gives full volume. Any other value
						// leaves the volume as it was.
						if(PlayerPrefs.GetInt("Sound")==1){audio.volume=0f;}
						if(PlayerPrefs.GetInt("Sound")==2){audio.volume=1f;}
						audio.Play();
					// Stops both the outer water particles and their Part_Water child.
					Pwater.particleSystem.enableEmission=false;
					Pwater.transform.Find ("Part_Water").particleSystem.enableEmission=false;
					// Marks Sphere2 as carrying water, which a later fire object uses up.
					Sphere.GetComponent<Center>().water=true;
				}
				if(fire){
						// Without water, the POPUP clip plays and Proigral is sent to Center. With
						// water, the water flag is cleared and this fire's particles stop.
						if(!Sphere.GetComponent<Center>().water){
						if(PlayerPrefs.GetInt("Sound")==1){audio.volume=0f;}
						if(PlayerPrefs.GetInt("Sound")==2){audio.volume=1f;}
						audio.clip=Resources.Load("Sounds/POPUP") as AudioClip;
						audio.Play();
						Sphere.GetComponent<Center>().SendMessage("Proigral");
			}	else{
				if(PlayerPrefs.GetInt("Sound")==1){audio.volume=0f;}
				if(PlayerPrefs.GetInt("Sound")==2){audio.volume=1f;}
				audio.Play();
				Sphere.GetComponent<Center>().water=false;
				Pfire.particleSystem.enableEmission=false;
				Pfire.transform.Find("Part_fire1").particleSystem.enableEmission=false;
		}	}
				
				// Sand objects are not counted.
				if(!pesok){GameObject.Find("GLOBAL").GetComponent<Global>().countobject=GameObject.Find("GLOBAL").GetComponent<Global>().countobject+1;}
				// Each Sphere2 entry reports this object's Exit flag to Center, both as a field
				// and through ChekWoon.
				if(Exit){Sphere.GetComponent<Center>().Exit = true;
				Sphere.GetComponent<Center>().SendMessage("ChekWoon",true);}
				if(!Exit){Sphere.GetComponent<Center>().Exit = false;
				Sphere.GetComponent<Center>().SendMessage("ChekWoon",false);}
		}
			// most and kamen entries save the world position and push the object to local z 6.
			// OnTriggerExit later puts it back at the saved position.
			if(ozer.name == "most"){
				if (hints!=null){Destroy(hints);}
				MyName=gameObject.name;
				pos=gameObject.transform.position;
				gameObject.transform.localPosition=new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y,6f);
				}
			if(ozer.name == "kamen"){
				MyName=gameObject.name;
				pos=gameObject.transform.position;
				gameObject.transform.localPosition=new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y,6f);}
			// A non-sand object entered by Sphere2 is renamed Cube once countobject is positive.
			// After the increment above, that holds whenever the count started at zero or more.
			if(Global.GetComponent<Global>().countobject>0 && ozer.gameObject.name=="Sphere2" && !pesok){name = "Cube";}
			// Restarts the tint cycle: ChangeMat is cleared, and ObstacleRed checks it half a
			// second later.
			if (Obstacle != null) {
				ChangeMat = false;
			StartCoroutine(ObstacleRed());
				Collname = ozer.name;}
	}
	/// <summary>
	/// If no exit came within 0.5 seconds, green and blue fall to 0.5 over 0.5 seconds and red is
	/// left as it is.
	/// </summary>
	IEnumerator ObstacleRed(){yield return new WaitForSeconds(0.5f);	if (!ChangeMat) {iTween.ColorTo(Obstacle, iTween.Hash("g", 0.5f, "b", 0.5f, "time", 0.5f));}}
	/// <summary>
	/// Tweens green and blue back to 1. After 1.2 seconds it restores MatDef, unless a new entry
	/// has cleared ChangeMat in the meantime.
	/// </summary>
	void OnTriggerExit(Collider ozer){
				ExitCollname = ozer.name;
					if (Obstacle != null) { iTween.ColorTo(Obstacle, iTween.Hash("g", 1f, "b", 1f, "time",0.5f));
							ChangeMat = true;
						StartCoroutine(Matreplace(1.2f));}
					if(ozer.name == "most"){
					gameObject.transform.position=pos;}
					if(ozer.name == "kamen" || ozer.name == "Cube"){gameObject.transform.position=pos;}
		}
	public IEnumerator Matreplace(float second){ yield return new WaitForSeconds(second);
				if(ChangeMat){Obstacle.renderer.material = MatDef;}
	}
	/// <summary>
	/// Hover swaps the cam_cur children, showing child 0 and hiding child 1. This applies only to
	/// Point objects that are not flagged Cube or reka, and only while countobject is 0.
	/// </summary>
	void OnMouseEnter(){
		if(Point){if(!Cube && !reka && GameObject.Find("GLOBAL").GetComponent<Global>().countobject==0){
						GameObject.Find("cam_cur").gameObject.transform.GetChild(0).gameObject.SetActive(true);
						GameObject.Find("cam_cur").gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}}
	}
	/// <summary>
	/// Reverses the OnMouseEnter swap under the same conditions.
	/// </summary>
	void OnMouseExit() {
		if(Point){if(!Cube && !reka && GameObject.Find("GLOBAL").GetComponent<Global>().countobject==0){
									GameObject.Find("cam_cur").gameObject.transform.GetChild(0).gameObject.SetActive(false);
									GameObject.Find("cam_cur").gameObject.transform.GetChild(1).gameObject.SetActive(true);
									
							}}
	}
	void OnMouseDown(){
			// Stops this tile's pause still running from the last release, and frees the flag it held.
			StopCoroutine("pause");pauseGrow=false;
			// Hides open hint buttons and closes a win panel before the click is handled.
			if(GameObject.Find ("hint")!=null){
				if(GameObject.Find("hint").GetComponent<HintButton>().ShowHint){
				GameObject.Find("hint").GetComponent<HintButton>().SendMessage("HideHintButtons");}
				if (GameObject.Find ("hint").GetComponent<HintButton>().win) {
					GameObject.Find("closeu").GetComponent<DestroyObj>().SendMessage("WinClose");}
			}
			GameObject.Find("but_invent").GetComponent<InventButton>().SendMessage("PanelUp");
		// Cube here is the inspector flag, not the name, so an object renamed Cube can still be
		// clicked.
		if(Point){if(!Cube && !reka){
		// The level index comes from SelectLevelDay or SelectLevelNight, depending on
		// Global.night. Center receives it along with this object's position.
		if(!Global.GetComponent<Global>().night){
		Sphere.GetComponent<Center>().TakeInstans(PlayerPrefs.GetInt("SelectLevelDay"),gameObject.transform.position);
			}else{
					Sphere.GetComponent<Center>().TakeInstans(PlayerPrefs.GetInt("SelectLevelNight"),gameObject.transform.position);
			}
		// Both buttons get a sphere collider radius of 0.8.
		GameObject.Find("pause_button").GetComponent<SphereCollider>().radius=0.8f;
		GameObject.Find("but_invent").GetComponent<SphereCollider>().radius=0.8f;
	if (GameObject.Find ("hint")!=null && GameObject.Find ("hint").GetComponent<HintButton>().win) {
					GameObject.Find("closeu").GetComponent<DestroyObj>().SendMessage("WinClose");
					}	
		GameObject.Find("pers").GetComponent<GoTo>().go=true;
				// Only a click made before any object is counted lays out the helpers: the four to
				// markers at 2.56 units around the mouse at height 10, plus Sphere_shot, pers and
				// the right, left, up and down objects around this object.
				if(GameObject.Find("GLOBAL").GetComponent<Global>().countobject==0){
								GameObject.Find("cam_cur").gameObject.transform.GetChild(0).gameObject.SetActive(false);
								GameObject.Find("cam_cur").gameObject.transform.GetChild(1).gameObject.SetActive(true);	
					var cam = Camera.main.ScreenToWorldPoint(Input.mousePosition);	
					GameObject.Find ("toright").transform.position = new Vector3 (cam.x+2.56f, 10, cam.z);
					GameObject.Find ("toleft").transform.position =new Vector3 (cam.x-2.56f, 10, cam.z);
					GameObject.Find ("toup").transform.position = new Vector3 (cam.x, 10, cam.z+2.56f);
					GameObject.Find ("todown").transform.position =new Vector3 (cam.x, 10, cam.z-2.56f);
							if(GameObject.Find("EnterArrow")!=null){Destroy(GameObject.Find("EnterArrow"));}
							// Sand is not renamed, so it keeps its pesok name.
							if(!pesok){name = "Cube";}
								GameObject.Find("Sphere_shot").transform.position= new Vector3(gameObject.transform.position.x,4,gameObject.transform.position.z);
								// A time of 0 makes the iTween move immediate.
								iTween.MoveTo(GameObject.Find("pers"),iTween.Hash("position", new Vector3(gameObject.transform.position.x,8,gameObject.transform.position.z), "time", 0f));
								GameObject.Find ("right").transform.localPosition=new Vector3(gameObject.transform.position.x + 2.56f, 2, gameObject.transform.position.z);
								GameObject.Find ("left").transform.localPosition=new Vector3(gameObject.transform.position.x - 2.56f, 2, gameObject.transform.position.z);
								GameObject.Find ("down").transform.localPosition=new Vector3(gameObject.transform.position.x, 2, gameObject.transform.position.z - 2.56f);
								GameObject.Find ("up").transform.localPosition=new Vector3(gameObject.transform.position.x, 2, gameObject.transform.position.z + 2.56f);
								GameObject.Find ("Sphere").transform.localPosition = new Vector3(gameObject.transform.position.x, 0.5f, gameObject.transform.position.z);
							}
						}
				}
	}
	void OnMouseUp(){
		// Skipped on water levels. Releasing after more than one object is counted sets stars to
		// 0.
		if(!GameObject.Find("GLOBAL").GetComponent<Global>().WaterLevel){
		if(GameObject.Find("GLOBAL").GetComponent<Global>().countobject>1){	GameObject.Find("GLOBAL").GetComponent<Global>().stars = 0;}
			if(GameObject.Find("Sphere_shot")!=null){
			// The shot particles get a random start size between 0.3 and 0.6 and a fixed scale of
			// 0.5.
			GameObject.Find("Sphere_shot").GetComponent<ParticleSystem>().startSize=Random.Range(0.3f,0.6f);
			GameObject.Find("Sphere_shot").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);}
					var cam = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					// Same marker layout as the click, but at height 110 instead of 10.
					GameObject.Find ("toright").transform.position = new Vector3 (cam.x+2.56f, 110, cam.z);
					GameObject.Find ("toleft").transform.position =new Vector3 (cam.x-2.56f, 110, cam.z);
					GameObject.Find ("toup").transform.position = new Vector3 (cam.x, 110, cam.z+2.56f);
					GameObject.Find ("todown").transform.position =new Vector3 (cam.x, 110, cam.z-2.56f);
					// Started by name because OnMouseDown stops it with StopCoroutine(string),
					// which only stops coroutines started through the string overload.
					StartCoroutine("pause");
			}
		}
	/// <summary>
	/// Waits 2.4 seconds, then pauses Sphere_shot and clears pauseGrow. If stopped during the wait,
	/// the flag stays set until OnMouseDown clears it.
	/// </summary>
	public IEnumerator pause()
	{if(pauseGrow==false){pauseGrow=true;yield return new WaitForSeconds(2.4f);if(GameObject.Find("Sphere_shot")!=null){GameObject.Find("Sphere_shot").GetComponent<ParticleSystem>().Pause();}pauseGrow=false;}	
		
	}
}
