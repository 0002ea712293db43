/*
 * Drives the object this component sits on as its trigger collider enters objects whose names are
 * on fixed lists: matching entries add points to the shared Global component, grow the particle
 * sphere held in shot, and can spawn reward bags and achievement popups. After a move, ChekWoon
 * and RekaChekLost read flags on the four direction objects found at Start and end in Woon or
 * Proigral. Each of those settles PlayerPrefs counters and drives the overlay object named
 * proigral. Start must run before any trigger, since it fills the prefab name lists and finds
 * GLOBAL and the direction objects. State passes between methods through PlayerPrefs keys and
 * Global rather than through arguments.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Holds per-level play state for one moving object. A won flag makes a later Proigral skip its
/// lose presentation, and Exit gates Woon.
/// </summary>
public class Center : MonoBehaviour {
	public  bool goup = false;
	public  bool godown = false;
	public  bool goleft = false;
	public  bool goright = false;
	public  bool isMost = false;
	public  bool won = false;
	public  bool lost = false;
	public AudioClip ButtonDown;
	private bool clicked = false ;
	public AudioSource flower;
	/// <summary>
	/// The sphere that scoring grows. TakeInstans and the TakeInstansTwo methods replace it, and
	/// OnTriggerEnter and PlaySound expect it to be set before the first scoring entry.
	/// </summary>
	public GameObject shot;
	public int ran;
	public int vectorpos;
	public bool fail;
	/// <summary>
	/// True while no Svernylas countdown is running. OnTriggerEnter starts one only then, so it
	/// never has more than one going.
	/// </summary>
	public bool svernylas = false;
	/// <summary>
	/// Seconds left before the idle animation; each trigger entry sets it back to 3.
	/// </summary>
	public int edem;
	public string collname;
	public GameObject PartText;
	/// <summary>
	/// These hold copies of Global.stars and Global.ochki taken before a scoring entry adds to
	/// them.
	/// </summary>
	public int stars;
	public int ochki;
	/// <summary>
	/// Start puts Day_1 to Day_8 at indexes 0 to 7, ahead of anything already in the list, so a
	/// level index from 0 to 7 picks a prefab under prefabs/SphereShots.
	/// </summary>
	public List<string> PrefabFlower = new List<string> ();
	public List<string> PrefabFlowerNight = new List<string> ();
	/// <summary>
	/// The sphere replaced by the last TakeInstansTwo call; it is renamed "0" and kept, not
	/// destroyed.
	/// </summary>
	public GameObject PrefabDelet;
	/// <summary>
	/// Points added since the last reward. Passing 500 is one of the two conditions for ItemTake,
	/// and the value returns to 0 when that branch fires.
	/// </summary>
	public int ItemTakeInt = 0;
	public GameObject GlobalObj;
	public GameObject Progress;
	public GameObject left;
	public GameObject right;
	public GameObject up;
	public GameObject down;
	private string CollEnterName;
	public GameObject GamePanel;
	public bool Exit = false;
	/// <summary>
	/// Static, so every Center shares it and it outlives a scene load. Woon and Proigral only set
	/// it to true, and once it is true the mud sound in Svernylas stays silent.
	/// </summary>
	private static  bool menu = false;
	public bool water = false;
	public int sellvl;
	public Material green;
	private int triggerCount;



	// Use this for initialization
	void Start ()
	{
		// Sound 1 turns sound off and 2 turns it on. Any other stored value, such as the 0 GetInt
		// returns for a missing key, leaves Consts.sound as it was.
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			Consts.sound = false;
		}
		if (PlayerPrefs.GetInt("Sound") == 2)
		{
			Consts.sound = true;
		}
		green = (Material)Resources.Load("models/Materials/finish 3");
		// ChekWoon and RekaChekLost read these four direction objects, so they must exist in the
		// scene when Start runs.
		left = GameObject.Find ("left");
		right = GameObject.Find ("right");
		up = GameObject.Find ("up");
		down = GameObject.Find ("down");
		GlobalObj = GameObject.Find ("GLOBAL");
		PrefabFlower.Insert (0, "Day_1");
		PrefabFlower.Insert (1, "Day_2");
		PrefabFlower.Insert (2, "Day_3");
		PrefabFlower.Insert (3, "Day_4");
		PrefabFlower.Insert (4, "Day_5");
		PrefabFlower.Insert (5, "Day_6");
		PrefabFlower.Insert (6, "Day_7");
		PrefabFlower.Insert (7, "Day_8");
		PrefabFlowerNight.Insert (0, "Night_1");
		PrefabFlowerNight.Insert (1, "Night_2");
		PrefabFlowerNight.Insert (2, "Night_3");
		PrefabFlowerNight.Insert (3, "Night_4");
		PrefabFlowerNight.Insert (4, "Night_5");
		PrefabFlowerNight.Insert (5, "Night_6");
		PrefabFlowerNight.Insert (6, "Night_7");
		PrefabFlowerNight.Insert (7, "Night_8");
		// GamePanel is filled only on this path. On a water level it keeps its Inspector value,
		// and TakeInstans and ItemTake read it.
		if (!GlobalObj.GetComponent<Global> ().WaterLevel) {
			StartCoroutine (FindPanel ());
		}
		// Arms the idle countdown so the first trigger entry can start Svernylas.
		svernylas = true;
		GameObject.Find ("proigral").transform.position=new Vector3(0,12,0);

		if (GlobalObj.GetComponent<Global> ().night == false) {
						sellvl = PlayerPrefs.GetInt ("SelectLevelDay");
		} else {
						sellvl = PlayerPrefs.GetInt ("SelectLevelNight");
		}
		Debug.Log ("CountLevel " + PlayerPrefs.GetInt ("CountLevel"));

	
	}
	public IEnumerator FindPanel()
	{
		// GamePanel is looked up only after this 0.3 s wait, so a TakeInstans call in that window
		// still sees the Inspector value.
		yield return new WaitForSeconds (0.3f);

		GamePanel = GameObject.Find ("GamePanel");
	}
	#region Really,Down,Left,Right
	/// <summary>
	/// Creates the sphere for level index CountLvl (0 to 7) at newpos, from the day or night list
	/// according to the panel's day flag. It adds an AudioSource with the flower_1 clip and with
	/// looping and play-on-awake off, so PlaySound decides when it sounds.
	/// </summary>
	public void TakeInstans(int CountLvl,Vector3 newpos)
	{
		Debug.Log ("Ceate shpereShot");
		Debug.Log (PrefabFlower[CountLvl]);
		if (GamePanel.GetComponent<PanelInventar> ().day == true)
		{
			shot = Instantiate(Resources.Load("prefabs/SphereShots/"+PrefabFlower[CountLvl]),newpos,Quaternion.EulerAngles(0,0,0)) as GameObject;
		}
		if (GamePanel.GetComponent<PanelInventar> ().day == false) {
						shot = Instantiate (Resources.Load ("prefabs/SphereShots/" + PrefabFlowerNight [CountLvl]), newpos, Quaternion.EulerAngles (0, 0, 0)) as GameObject;
				}
		// GetChild(0) needs the prefab to have a child. That child is shifted 1 down in local y
		// and 1 forward in local z.
		GameObject firstChild = shot.transform.GetChild (0).gameObject;
		firstChild.transform.localPosition = new Vector3 (firstChild.transform.localPosition.x, firstChild.transform.localPosition.y-1 , firstChild.transform.localPosition.z+1);
		shot.name = "Sphere_shot";
		shot.AddComponent<AudioSource> ();
		shot.GetComponent<AudioSource>().loop = false;
		// Volume follows the Sound key: 1 mutes, 2 gives full volume, and other values keep the
		// default.
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			shot.GetComponent<AudioSource>().audio.volume = 0;
		}
		if (PlayerPrefs.GetInt("Sound") == 2)
		{
			shot.GetComponent<AudioSource>().audio.volume = 1;
		}
		shot.GetComponent<AudioSource>().playOnAwake = false;
		shot.GetComponent<AudioSource>().clip = (AudioClip) Resources.Load("Sounds/flower_1");
				
	}
	#endregion
	#region GetToSphere
	/// <summary>
	/// Swaps the current sphere for a day prefab at the same position, turned 90 degrees about x.
	/// Unlike TakeInstans, it adds no AudioSource, so the prefab must carry one for the volume
	/// lines.
	/// </summary>
	private void TakeInstansTwo(int CountLvl)
	{

		// Renaming first means that, of the two spheres, only the new one carries the name
		// Sphere_shot.
		shot.name = "0";
		Destroy(GameObject.Find("SphereShotP1"));
		PrefabDelet = shot;
		shot = Instantiate(
			Resources.Load("prefabs/SphereShots/"+PrefabFlower[CountLvl]),
			new Vector3(PrefabDelet.transform.position.x,PrefabDelet.transform.position.y,PrefabDelet.transform.position.z), Quaternion.Euler(90,0,0)) as GameObject;
		shot.name = "Sphere_shot";
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			shot.GetComponent<AudioSource>().audio.volume = 0;
		}
		if (PlayerPrefs.GetInt("Sound") == 2)
		{
			shot.GetComponent<AudioSource>().audio.volume = 1;
		}
		
	}
	/// <summary>
	/// Same swap as TakeInstansTwo, but the prefab comes from the night list.
	/// </summary>
	private void TakeInstansTwoNight(int CountLvl)
	{
				Debug.Log ("Ceate shpereShot");
				shot.name = "0";
				Destroy (GameObject.Find ("SphereShotP1"));
				PrefabDelet = shot;
				shot = Instantiate (
						Resources.Load ("prefabs/SphereShots/" + PrefabFlowerNight [CountLvl]),
						new Vector3 (PrefabDelet.transform.position.x, PrefabDelet.transform.position.y, PrefabDelet.transform.position.z), Quaternion.Euler (90, 0, 0)) as GameObject;
				shot.name = "Sphere_shot";
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			shot.GetComponent<AudioSource>().audio.volume = 0;
		}
		if (PlayerPrefs.GetInt("Sound") == 2)
		{
			shot.GetComponent<AudioSource>().audio.volume = 1;
		}
		
	}
	#endregion
	#region Trigers
	/// <summary>
	/// Runs for every collider the object enters. Every entry resets the idle countdown. Entries
	/// into the listed names also score points, feed the reward progress, grow the sphere and play
	/// sounds. Entering an object named most also schedules the RekaChekLost check.
	/// </summary>
	void OnTriggerEnter(Collider coll)
	{
		// CollEnterName and collname both keep the name of the latest collider entered.
		CollEnterName = coll.name;
		if (coll.name == "most")
		{
			StartCoroutine(RekaChekLost());
		}
		// The sphere's particles play only once Global.countobject is above 1.
		if (GlobalObj.GetComponent<Global>().countobject > 1)
		{
			shot.GetComponent<ParticleSystem>().Play();
		}
		collname = coll.name;
		// Putting edem back to 3 delays the idle animation: a running Svernylas reaches 0 only
		// after three full seconds with no entry.
		edem = 3;
		if (svernylas == true)
		{
			StartCoroutine(Svernylas());
		}
		
		#region chech to next LVL
		// Only colliders whose name is in the second list of names score. Other entries go
		// straight to the trigger counter.
		if ((coll.gameObject.name != "up_kamen" || coll.gameObject.name != "down_kamen" || coll.gameObject.name != "left_kamen" || coll.gameObject.name != "right_kamen") &&


		    (coll.gameObject.name == "NoRight" || coll.gameObject.name == "NoLeft" || coll.gameObject.name == "NoDown" ||
		    coll.gameObject.name == "NoUp" || coll.gameObject.name == "Cube" || coll.gameObject.name == "ozer" ||
		    coll.gameObject.name == "Exitindown" || coll.gameObject.name == "Exitinup" || coll.gameObject.name == "Exitinright" ||
		    coll.gameObject.name == "Exitinleft" || coll.gameObject.name == "indown" || coll.gameObject.name == "inup" || coll.gameObject.name == "inright" || coll.gameObject.name == "inleft" ||
		 		//Many block		    
		    coll.gameObject.name == "NoDownNoLeft" || coll.gameObject.name == "NoDownNoRight"||
		    coll.gameObject.name == "NoDownNoUp"||coll.gameObject.name == "NoUpNoLeft"||coll.gameObject.name == "NoUpNoLeft"||
		    coll.gameObject.name == "NoRightNoLeft" || coll.gameObject.name == "NoUpNoRight"
 
		    ))
		{
			stars = GlobalObj.GetComponent<Global>().stars;
			ochki = GlobalObj.GetComponent<Global>().ochki;

			// Random.Range with int arguments excludes the maximum, so each scoring entry adds 5
			// to 9 while stars is below 100. Stars can therefore end at up to 108, for example 99
			// + 9. ochki then gains the new stars value: with stars 20 and a roll of 7, stars
			// becomes 27, and both ochki and ItemTakeInt rise by 27.
			if(GlobalObj.GetComponent<Global>().stars < 100)
			{
				GlobalObj.GetComponent<Global>().stars= GlobalObj.GetComponent<Global>().stars + UnityEngine.Random.Range(5,10);
			}
			GlobalObj.GetComponent<Global>().ochki = GlobalObj.GetComponent<Global>().ochki + GlobalObj.GetComponent<Global>().stars;
			ItemTakeInt += GlobalObj.GetComponent<Global>().stars;
			Debug.Log (shot.GetComponent<LevelNumber>().lvl+1);
		
			// Given once both day and night level counters read 7. If another popup is showing
			// (AchivWin true), only the pending flag Achivka[2] is set and the key stays 0, so
			// later entries repeat the check.
			if(PlayerPrefs.GetInt("Achivka3")==0 && PlayerPrefs.GetInt("CountLevel")==7 && PlayerPrefs.GetInt("CountLevelNight")==7)
			{
						GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [2] = 1;
						if (GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin == false) {
								PlayerPrefs.SetInt ("Achivka3", 1);
								GameObject AchiWin = Instantiate (Resources.Load ("prefabs/achivment/AchiWin3")) as GameObject;
								GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [2] = 0;
								GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin = true;
								if (PlayerPrefs.GetInt ("Sound") == 1) {
										AchiWin.GetComponent<AudioSource> ().audio.volume = 0;
										}
								if (PlayerPrefs.GetInt ("Sound") == 2) {
										AchiWin.GetComponent<AudioSource> ().audio.volume = 1;
										}
								AchiWin.GetComponent<AudioSource> ().Play ();

								iTween.ScaleTo (AchiWin, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", .5f, "easetype", iTween.EaseType.easeOutElastic));

								}
						}
			
			//progres bar
			if((ItemTakeInt > 500) && (PlayerPrefs.GetInt("scorelvl2")>Consts.CountFlowerForNextLevel))
			{

				// Reached only when ItemTakeInt is over 500 and the stored scorelvl2 exceeds
				// Consts.CountFlowerForNextLevel. ItemTake gets the counter plus 1, and only while
				// the counter is below 7; for example, CountLevel 3 starts ItemTake(4). scorelvl2
				// and ItemTakeInt are reset either way, so at counter 7 the progress is used up
				// with no reward.
				if(GlobalObj.GetComponent<Global>().night==false && PlayerPrefs.GetInt("CountLevel") < 7)
				{
					StartCoroutine(ItemTake(PlayerPrefs.GetInt("CountLevel")+1));
				}

				if(GlobalObj.GetComponent<Global>().night==true && PlayerPrefs.GetInt("CountLevelNight") < 7)
				{
					StartCoroutine(ItemTake(PlayerPrefs.GetInt("CountLevelNight")+1));

				}

				PlayerPrefs.SetInt("scorelvl2",0);
				GameObject.Find("bar").SendMessage("progress");
				ItemTakeInt = 0;
			}

			//sound
			if(PlayerPrefs.GetInt("Sound") == 1)
			{
				this.audio.volume = 0;
			}
			if(PlayerPrefs.GetInt("Sound") == 2)
			{
				this.audio.volume = 1;
			}

				// The clip played is whatever this AudioSource holds at the time. After an idle
				// cycle, Svernylas has left it on Earth.
				this.audio.Play();
			//shot
			if(shot.GetComponent<ParticleSystem>().emissionRate < 4)
			{
				// Integer division: stars 45 gives a rate of 3, and any rate of 4 or more stops
				// further updates. Size grows by 0.07 while under 1.1 and scale by 0.02 per axis
				// while x is under 1, so repeated entries level off.
				shot.GetComponent<ParticleSystem>().emissionRate = GlobalObj.GetComponent<Global>().stars/15;
			}
			if(shot.GetComponent<ParticleSystem>().startSize <1.1f)
			{
				shot.GetComponent<ParticleSystem>().startSize += 0.07f;
			}
			
			if(shot.transform.localScale.x < 1)
			{
				shot.transform.localScale = new Vector3(shot.transform.localScale.x+0.02f,shot.transform.localScale.y+0.02f,shot.transform.localScale.z+0.02f);
			}
			Progress.GetComponent<ProgressBar> ().SendMessage ("progress");
			StartCoroutine (PlaySound ());
		}
		// Counts every trigger entry, scored or not.
		triggerCount = triggerCount+1;
		#endregion
	}

	#endregion
	#region ChekWoon
	/// <summary>
	/// Decides the outcome of a move from Exit, the four direction objects' trigdetect flags and
	/// Global's countobject against needobject. Without Exit, it calls Proigral after 0.7 s if all
	/// four flags are 1. Exit is read again after that block, so an Exit set during the wait still
	/// reaches the win path. On the win path it checks the win at 1.0 s and the loss at 1.2 s.
	/// </summary>
	public  IEnumerator ChekWoon(bool xxx)
	{
		yield return new WaitForSeconds (0.5f);
		if (Exit == false) {
						yield return new WaitForSeconds (0.2f);
						if (Exit == true)
								Debug.Log ("Exit=true");
						if (Exit == false) {
								if ((right.GetComponent<GoRight> ().trigdetect == 1) &&
										(left.GetComponent<GoLeft> ().trigdetect == 1) &&
										(up.GetComponent<GoUp> ().trigdetect == 1) &&
										(down.GetComponent<GoDown> ().trigdetect == 1)) {
										Debug.Log ("P1");
										Proigral ();
								}
						}
						
				}
		if (Exit == true) {

						yield return new WaitForSeconds (0.5f);
						// The loss check below requires the count to be short, the opposite of
						// this win test. Woon clears Exit at its end.
						if (GlobalObj.GetComponent<Global> ().countobject >= GlobalObj.GetComponent<Global> ().needobject) {
				
								Woon ();
						}
						yield return new WaitForSeconds (0.2f);
						#region Proverka V
						if ((right.GetComponent<GoRight> ().trigdetect == 1) &&
								(left.GetComponent<GoLeft> ().trigdetect == 1) &&
								(up.GetComponent<GoUp> ().trigdetect == 1) &&
								(down.GetComponent<GoDown> ().trigdetect == 1) &&
								(GlobalObj.GetComponent<Global> ().countobject < GlobalObj.GetComponent<Global> ().needobject)) {
								Proigral ();
								Debug.Log ("P1");
							
						}
						#endregion
				}
			
		}
	#endregion
	/// <summary>
	/// Awards the flower unlock and reward bag for level lvl. flow is one higher: lvl 7 gives flow
	/// 8. The day popup is AchiWin 16+flow and the night one 8+flow; a waiting one is kept in
	/// Global.Achivka at its number less one, as InterButton.AchiClose reads it.
	/// </summary>
	public IEnumerator ItemTake(int lvl)
	{
		int flow = lvl + 1;

		#region Achivki
		int AchiWin=0;
		// The day award is given once per flow, guarded by the Achivka_flower key. The night
		// branch below checks no key; it sets Achivka_grib and raises the popup on every call.
		if ((GlobalObj.GetComponent<Global> ().night == false) && (PlayerPrefs.GetInt ("Achivka_flower" + flow.ToString ()) == 0)) {
				PlayerPrefs.SetInt ("Achivka_flower" + flow.ToString (), 1);
				AchiWin = 16 + flow;
				GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [AchiWin - 1] = 1;
				if (GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin == false) {
							GameObject win = Instantiate (Resources.Load ("prefabs/achivment/AchiWin" + AchiWin.ToString ())) as GameObject;
							GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [AchiWin - 1] = 0;
							GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin = true;
							if (PlayerPrefs.GetInt ("Sound") == 1) {
									win.GetComponent<AudioSource> ().audio.volume = 0;
									}
							if (PlayerPrefs.GetInt ("Sound") == 2) {
									win.GetComponent<AudioSource> ().audio.volume = 1;
									}
							win.GetComponent<AudioSource> ().Play ();
							iTween.ScaleTo (win, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", .5f, "easetype", iTween.EaseType.easeOutElastic));
						
				}

		}
		if (GlobalObj.GetComponent<Global> ().night == true) {
				PlayerPrefs.SetInt ("Achivka_grib" + flow.ToString (), 1);
				AchiWin = 8 + flow;
				GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [AchiWin - 1] = 1;
				if (GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin == false) {
								GameObject win = Instantiate (Resources.Load ("prefabs/achivment/AchiWin" + AchiWin.ToString ())) as GameObject;
								GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [AchiWin - 1] = 0;
								GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin = true;
								if (PlayerPrefs.GetInt ("Sound") == 1) {
										win.GetComponent<AudioSource> ().audio.volume = 0;
										}
								if (PlayerPrefs.GetInt ("Sound") == 2) {
										win.GetComponent<AudioSource> ().audio.volume = 1;
										}
								win.GetComponent<AudioSource> ().Play ();
								iTween.ScaleTo (win, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", .5f, "easetype", iTween.EaseType.easeOutElastic));
						
				}
				// Only the night branch tells the panel to show the next flower.
				GameObject.Find ("GamePanel").GetComponent<PanelInventar> ().SendMessage ("ShowNextFlower");
		}
		#endregion
		#region Meshochek
		// Saves the award keys before the bag spawns.
		PlayerPrefs.Save ();
		Debug.Log("Meshok LVL" + lvl);
		// The bag starts at height 9 over this object, is aimed at pause_button, and gets
		// lvlFlower = lvl + 1, the same number as flow. Its night flag comes from the panel's day
		// flag, while the award branches above read Global.night.
		GameObject Meshok = Instantiate (Resources.Load ("prefabs/Meshochek"), new Vector3 (this.transform.position.x, 9, this.transform.position.z), Quaternion.Euler (270, 180, 0)) as GameObject;
		Meshok.GetComponent<TakeObject> ().WhereObj = GameObject.Find ("pause_button");
		if (GamePanel.GetComponent<PanelInventar> ().day == false) {
						Meshok.GetComponent<TakeObject> ().night = true;
				}
		Meshok.GetComponent<TakeObject> ().lvlFlower = lvl + 1;
		Meshok.GetComponent<TakeObject> ().SendMessage ("TakeMeshok");
		// Two iTween moves make a hop: up 1 over 0.5 s, then down 1 after a 0.5 s delay. The int
		// Random.Range(-1, 1) gives an x offset of -1 or 0, never 1.
		iTween.MoveBy (Meshok, iTween.Hash("y",	1f,
		                                          "x",	UnityEngine.Random.Range(-1,1),
		                                          "time",	.5f,
		                                          "easetype",iTween.EaseType.easeInQuad));
		iTween.MoveBy (Meshok, iTween.Hash("y",	-1f,
		                                          "x",	UnityEngine.Random.Range(-1,1),
		                                          "time",	.5f,
		                                          "delay",.5f,
		                                          "easetype",iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds (0.5f);
		#endregion
	}
	/// <summary>
	/// Started when the object enters most. After 0.2 s, it calls Proigral if none of the four
	/// direction objects reports flower.
	/// </summary>
	public IEnumerator RekaChekLost()
	{
		Debug.Log ("Game Over");
		yield return new WaitForSeconds (0.2f);
		if ((!right.GetComponent<GoRight> ().flower) &&
		    (!left.GetComponent<GoLeft> ().flower) &&
		    (!up.GetComponent<GoUp> ().flower) &&
		    (!down.GetComponent<GoDown> ().flower))
		{
			Debug.Log("Game Over Proigral");
			Proigral();
		}

	}
	#region TextPart
	/// <summary>
	/// Shows a floating "+stars" label at height 9. Over 0.5 s it fades to transparent, doubles in
	/// size and rises 1 with an x shift of -1 or 0, and then it is destroyed.
	/// </summary>
	public IEnumerator TextTik()
	{
		GameObject obj = Instantiate (Resources.Load ("prefabs/PartText"), new Vector3 (this.transform.position.x, 9, this.transform.position.z), Quaternion.Euler (90, 0, 0)) as GameObject;
		obj.GetComponent<TextMesh> ().text = "+" + GlobalObj.GetComponent<Global>().stars;
		iTween.ColorTo (obj, iTween.Hash ("a",0,"time",0.5f,"easetype",iTween.EaseType.easeInSine));
		iTween.ScaleTo (obj, iTween.Hash("x",2,"y",2,"time",.5f,"easetype", iTween.EaseType.easeOutQuad));
		iTween.MoveBy (obj, iTween.Hash("y",	1f,
		                                "x",	UnityEngine.Random.Range(-1,1),
		                                "time",	.5f,
		                                "easetype",iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds (0.5f);
		Destroy (obj);
	}
	#endregion
	/// <summary>
	/// The body runs once per Center, because lost is set inside the first test. When won is
	/// already true, the lose presentation is skipped, but lost is still set, hints are closed and
	/// the loss count is still raised.
	/// </summary>
	private void Proigral()
	{
				if (lost == false) {
						if (won == false) {
				menu = true;
								// Resetting wons breaks the run of wins that Woon counts for
								// Achivka2.
								PlayerPrefs.SetInt ("wons", 0);
								fail = true;
								if (GameObject.Find ("OutArrow") != null)
								GameObject.Find ("OutArrow").transform.position = new Vector3 (0, 0, 0);
								Debug.LogWarning ("Porigral");
				AudioMixer.Play("lost");

				// The proigral overlay gets its collider enabled, is faded to alpha 0.5 over 1 s,
				// and is kept at height 12, where Start placed it.
				GameObject.Find ("proigral").GetComponent<BoxCollider> ().enabled = true;
								iTween.ColorTo (GameObject.Find ("proigral"), iTween.Hash ("a", .5, 
		                                           "time", 1));
								GameObject.Find ("pause_button").GetComponent<PauseButton> ().SendMessage ("proigral");
								GameObject.Find ("proigral").transform.position = new Vector3 (GameObject.Find ("proigral").transform.position.x, 12, GameObject.Find ("proigral").transform.position.z);
								
								// RedGrid marks the listed objects in the background after a short
								// delay.
								StartCoroutine (RedGrid ());
						
								if (GameObject.Find ("PlayHavenManager") != null) {		
										GameObject.Find ("PlayHavenManager").GetComponent<OnQuit> ().SendMessage ("EndGame");		
								}
				
						}
						lost = true;
						if (GameObject.Find ("hint") != null) {
								if (GameObject.Find ("hint").GetComponent<HintButton> ().ShowHint == true) {
										GameObject.Find ("hint").GetComponent<HintButton> ().SendMessage ("HideHintButtons");
								}
								if (GameObject.Find ("hint").GetComponent<HintButton> ().win == true) {
										GameObject.Find ("closeu").GetComponent<DestroyObj> ().SendMessage ("WinClose");
								}
						}
						
						// The key is the scene name plus lose, for example lvl_5_50lose, so losses
						// are counted per scene.
						PlayerPrefs.SetInt (Application.loadedLevelName + "lose", PlayerPrefs.GetInt (Application.loadedLevelName + "lose") + 1);
						
				}
				
	}
	/// <summary>
	/// Scans all active GameObjects twice. Objects named ExitBlock are lifted to height 8, given
	/// the green material, half faded and scaled to 0.8. Each object with one of the listed names
	/// and an enabled BoxCollider gets a NoClear marker at height 8, placed 0.1 s apart, so twelve
	/// such objects take 1.2 s to mark. Every matching object must have a BoxCollider.
	/// </summary>
	public IEnumerator RedGrid ()
		{
		int i = 0;
		yield return new WaitForSeconds (0.3f);
		
		/////ExitBlock	
		foreach (GameObject ExitBlock in FindObjectsOfType(typeof(GameObject))) {
						if (ExitBlock.name == "ExitBlock") {
								ExitBlock.transform.position = new Vector3 (ExitBlock.transform.position.x, 8, ExitBlock.transform.position.z);
												
								ExitBlock.renderer.material = green;
								
								iTween.ColorTo (ExitBlock, iTween.Hash ("a", .5, "time", 1));
								iTween.ScaleTo (ExitBlock, iTween.Hash ("x", .8, "y", .8, "time", .5f, "easetype", iTween.EaseType.easeOutQuad));
						}			

				}
		////klitka
		foreach (GameObject go in FindObjectsOfType(typeof(GameObject))) {
			if ((go.name == "ozer") ||
			  (go.name == "inup") || (go.name == "indown") ||
			  (go.name == "inleft") || (go.name == "inright") ||
			  (go.name == "Exitinup") || (go.name == "Exitindown") ||
			  (go.name == "Exitinleft") || (go.name == "Exitinright") ||
				(go.name == "teleport") ||
				//Many block
				(go.name == "NoUp") || (go.name == "NoDown") ||
				(go.name == "NoLeft") || (go.name == "NoRight") ||

				(go.name == "NoDownNoLeft") || (go.name == "NoUpNoLeft") ||
				(go.name == "NoRightNoLeft") || (go.name == "NoDownNoRight") ||
				(go.name == "NoUpNoRight") || (go.name == "NoDownNoUp") ||
				(go.name == "MNoUp") || (go.name == "MNoDown") ||
				(go.name == "MNoLeft") || (go.name == "MNoRight") ||
				(go.name == "MNoDownNoLeft") || (go.name == "MNoUpNoLeft") ||
				(go.name == "MNoRightNoLeft") || (go.name == "MNoDownNoRight") ||
				(go.name == "MNoUpNoRight") || (go.name == "MNoDownNoUp") ||
				(go.name == "m_down") || (go.name == "m_up") ||
				(go.name == "m_right") || (go.name == "m_left") ||

				(go.name == "NoLeftRightDown")
			  ) {
								i++;
								if (go.GetComponent<BoxCollider> ().enabled == true) {
										yield return new WaitForSeconds (0.1f);
										GameObject RedGrid = Instantiate (Resources.Load ("prefabs/NoClear"), new Vector3 (go.transform.position.x, 8, go.transform.position.z), Quaternion.Euler (270, 0, 0)) as GameObject;
										iTween.ColorTo (RedGrid, iTween.Hash ("a", .6f, "time", .5f));
								}
						}
				}
		}
	#region WOOOOON
	/// <summary>
	/// Does nothing unless Exit is set, and clears Exit at the end so a second call is ignored. It
	/// raises the win and gold streaks, settles scores through SaveScore, closes hints, shows the
	/// overlay and pauses Global. Outside the tutorial the pause button gets woon; in the tutorial
	/// the overlay fades out and the woon coroutine loads the next level.
	/// </summary>
	private void Woon()
	{
				if (Exit == true) {
						won = true;
						menu = true;
						if (GlobalObj.GetComponent<Global> ().tutor == false) {
								PlayerPrefs.SetInt ("wons", PlayerPrefs.GetInt ("wons") + 1);
				}
				// wons counts wins since the last loss, so Achivka2 fires on exactly the fifth win
				// in a row; tutorial wins are not counted.
				if ((PlayerPrefs.GetInt ("Achivka2") == 0) && (PlayerPrefs.GetInt ("wons") == 5)) {
						PlayerPrefs.SetInt ("Achivka2", 1);
								GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [1] = 1;
								if (GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin == false) {
										GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [1] = 0;
										GameObject AchiWin = Instantiate (Resources.Load ("prefabs/achivment/AchiWin2")) as GameObject;
										GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin = true;
										if (PlayerPrefs.GetInt ("Sound") == 1) {
												AchiWin.GetComponent<AudioSource> ().audio.volume = 0;
						}
						if (PlayerPrefs.GetInt ("Sound") == 2) {
												AchiWin.GetComponent<AudioSource> ().audio.volume = 1;
						}
						AchiWin.GetComponent<AudioSource> ().Play ();
								iTween.ScaleTo (AchiWin, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", .5f, "easetype", iTween.EaseType.easeOutElastic));
										
						}
				}
				if (GameObject.Find ("PlayHavenManager") != null) {
						GameObject.Find ("PlayHavenManager").GetComponent<OnQuit> ().SendMessage ("EndGame");
				}
						SaveScore ();
				if (GameObject.Find ("hint") != null) {
						if (GameObject.Find ("hint").GetComponent<HintButton> ().ShowHint == true) {
								GameObject.Find ("hint").GetComponent<HintButton> ().SendMessage ("HideHintButtons");
						}
						if (GameObject.Find ("hint").GetComponent<HintButton> ().win == true) {
								GameObject.Find ("closeu").GetComponent<DestroyObj> ().SendMessage ("WinClose");
						}

				}
				if (GameObject.Find ("HINT") != null) {
						GameObject.Find ("HINT").GetComponent<CreateFile> ().SendMessage ("WriteToFile");
				}
				Debug.Log ("WWOOOOOOOOOON");
						GameObject.Find ("proigral").transform.position = new Vector3 (GameObject.Find ("proigral").transform.position.x, 12, GameObject.Find ("proigral").transform.position.z);
						iTween.ColorTo(GameObject.Find ("proigral"),iTween.Hash("a",.5,"time",1));
						GlobalObj.GetComponent<Global> ().paused = true;
						if (GlobalObj.GetComponent<Global> ().tutor == false) {
								GameObject.Find ("pause_button").GetComponent<PauseButton> ().SendMessage ("woon");
						} else {
								GameObject.Find ("proigral").transform.position = new Vector3 (GameObject.Find ("proigral").transform.position.x, 12, GameObject.Find ("proigral").transform.position.z);

								iTween.ColorTo (GameObject.Find ("proigral"), iTween.Hash ("a", 0, "time", 1));
				StartCoroutine (woon ());
								PlayerPrefs.SetInt ("tutor", PlayerPrefs.GetInt ("tutor") + 1);
						}
		// gold counts wins in a row whose ochki reached Global.maxochki, and any lower score
		// resets it. Achivka1 is checked at exactly 4. In the tutorial gold is not raised, but the
		// check still runs.
		if (GameObject.Find ("GLOBAL").GetComponent<Global> ().ochki >= GameObject.Find ("GLOBAL").GetComponent<Global> ().maxochki) {
						if (GlobalObj.GetComponent<Global> ().tutor == false) {
								PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + 1);
						}
						if (PlayerPrefs.GetInt ("gold") == 4) {
				
								if ((PlayerPrefs.GetInt ("Achivka1") == 0)) {
										GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [0] = 1;
										if (GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin == false) {
												PlayerPrefs.SetInt ("Achivka1", 1);
												GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [0] = 0;
												GameObject AchiWin = Instantiate (Resources.Load ("prefabs/achivment/AchiWin1")) as GameObject;
												if (PlayerPrefs.GetInt ("Sound") == 1) {
														AchiWin.GetComponent<AudioSource> ().audio.volume = 0;
								}
								if (PlayerPrefs.GetInt ("Sound") == 2) {
														AchiWin.GetComponent<AudioSource> ().audio.volume = 1;
								}
								AchiWin.GetComponent<AudioSource> ().Play ();
										iTween.ScaleTo (AchiWin, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", .5f, "easetype", iTween.EaseType.easeOutElastic));
										PlayerPrefs.SetInt ("AchiWin1", 3);
										GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin = true;
								}
						}
						}

				} else {
					
						PlayerPrefs.SetInt ("gold", 0);
	
				}
				// Achivka8 is tied to finishing the scene named lvl_5_50 only.
				if (Application.loadedLevelName == "lvl_5_50" && (PlayerPrefs.GetInt ("Achivka8") == 0)) {
						GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [7] = 1;
						if (GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin == false) {
								GameObject.Find ("GLOBAL").GetComponent<Global> ().Achivka [7] = 0;

								PlayerPrefs.SetInt ("Achivka8", 1);
								GameObject AchiWin = Instantiate (Resources.Load ("prefabs/achivment/AchiWin8")) as GameObject;
								GameObject.Find ("GLOBAL").GetComponent<Global> ().AchivWin = true;
								if (PlayerPrefs.GetInt ("Sound") == 1) {
										AchiWin.GetComponent<AudioSource> ().audio.volume = 0;
								}
								if (PlayerPrefs.GetInt ("Sound") == 2) {
										AchiWin.GetComponent<AudioSource> ().audio.volume = 1;
								}
								AchiWin.GetComponent<AudioSource> ().Play ();
								iTween.ScaleTo (AchiWin, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", .5f, "easetype", iTween.EaseType.easeOutElastic));
						}
				}
				AudioMixer.Play("Won");

						
				if (!GlobalObj.GetComponent<Global> ().tutor) {
					GameObject.Find ("interfeis").GetComponent<interfeis> ().SendMessage ("Score", 0f);
				}
					
				Exit = false;
		}

		}
	#endregion


	#region save
	/// <summary>
	/// Adds ochki to the running Score on every win. When ochki beats the stored best for this
	/// scene, or the stored value is 0, the old best is taken out of money and scorelvl2 and the
	/// new one put in, so both rise by the improvement. For example, a best of 300 and ochki of 450
	/// add 150 to each and store 450 as the best. A lower score changes only Score.
	/// </summary>
	private void SaveScore()
	{
		Debug.Log ("SAVE SCORE");
		Debug.Log (PlayerPrefs.GetInt (Application.loadedLevelName));



		PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score")+GlobalObj.GetComponent<Global>().ochki);

		if ((PlayerPrefs.GetInt (Application.loadedLevelName) < GlobalObj.GetComponent<Global> ().ochki) || 
				 (PlayerPrefs.GetInt (Application.loadedLevelName) == 0)) {
				Debug.Log("SAVE TO LOG");

				PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - PlayerPrefs.GetInt (Application.loadedLevelName));
				PlayerPrefs.SetInt ("scorelvl2", PlayerPrefs.GetInt ("scorelvl2") - PlayerPrefs.GetInt (Application.loadedLevelName));
				
				
				PlayerPrefs.SetInt (Application.loadedLevelName, GlobalObj.GetComponent<Global> ().ochki);

				PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")+GlobalObj.GetComponent<Global>().ochki);
		
		
				PlayerPrefs.SetInt("scorelvl2",PlayerPrefs.GetInt("scorelvl2")+GlobalObj.GetComponent<Global>().ochki);

				// LevelCount is only ever raised here.
				if (PlayerPrefs.GetInt ("LevelCount") < GlobalObj.GetComponent<Global> ().LevelCount) {
						PlayerPrefs.SetInt ("LevelCount", GlobalObj.GetComponent<Global> ().LevelCount);
				}
				PlayerPrefs.Save ();
				
		}

	}

	#endregion
	#region LoadLVLS
	/// <summary>
	/// Fades the overlay to opaque over 1 s, then loads the scene given by Global.lvl.
	/// </summary>
	private IEnumerator woon()
	{
		iTween.ColorTo(GameObject.Find ("proigral"),iTween.Hash("a",1,"time",1));
		yield return new WaitForSeconds(1f);
		
		Application.LoadLevel (GlobalObj.GetComponent<Global> ().lvl);

	}
	
	/// <summary>
	/// Waits 1 s and reloads the current scene.
	/// </summary>
	private IEnumerator proigral()
	{
		yield return new WaitForSeconds(1f);

		Application.LoadLevel (Application.loadedLevelName);

	}
	#endregion

	public IEnumerator Svernylas()
	{
		// Clearing the flag first stops OnTriggerEnter from starting a second countdown. With edem
		// at 3 and no further entries, the mud sound and row 4 come after 3 s and row 5 after 3.2
		// s, and the loop ends and re-arms after about 4.2 s.
		svernylas = false;
		// The loop counts edem down once per second and runs until edem reaches -1. At 0 it plays
		// the idle mud animation; svernylas is re-armed once the loop ends.
		while (edem>-1)
		{
			yield return new WaitForSeconds(1);
			edem-=1;
			if(edem == 0)
			{
				if(menu == false)
				{
				// The mud sound is skipped once menu has been set by a win or a loss; the
				// animation still changes.
				audio.clip = (AudioClip)Resources.Load("Sounds/Mud");
				audio.Play();
				}

				GameObject.Find ("pers").GetComponent<AnimatedTextureUV> ().fps = 10;
				GameObject.Find ("pers").GetComponent<AnimatedTextureUV> ().rowNumber = 4;
				yield return new WaitForSeconds(0.2f);
				GameObject.Find ("pers").GetComponent<AnimatedTextureUV> ().rowNumber = 5;
				// Leaves Earth as this AudioSource's clip, which the scoring branch of
				// OnTriggerEnter then plays.
				audio.clip = (AudioClip)Resources.Load("Sounds/Earth");
			}
		}
		svernylas = true;
	}
	//soounds
	IEnumerator PlaySound()
	{
		// Volume follows Consts.sound rather than the Sound key used elsewhere. With the 0.1 s
		// lead and two random gaps, the second play comes 0.3 to 1.1 s after the call. A new
		// scoring entry in between starts another run on the same source and changes its pitch.
		if(Consts.sound == false)
		{
			shot.audio.volume = 0;
		}
		else
		{
			shot.audio.volume = 1;
		}
		yield return new WaitForSeconds(0.1f);
		// A count of its own from 1, so the loop plays the shot sound twice, each time after a
		// random 0.1 to 0.5 s delay and at a random pitch.
		int i=1;

		while (i<3)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f,0.5f));
			shot.audio.pitch = UnityEngine.Random.Range(0.5f,2f);
			shot.audio.Play();
			i++;
			
		}
	}

}
