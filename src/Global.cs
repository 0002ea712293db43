/*
 * Sets up each level as it loads and then keeps background tasks running for it. Start counts the
 * load under a per-level PlayerPrefs key, clears the pause, fills the flower and Achivka arrays,
 * gets the Music object playing, grants the one-time achievements tied to particular level names,
 * and starts the bird, butterfly and exit-marker spawners. Other scripts reach this component
 * through the object named GLOBAL and read or write its public fields, such as lvl, flowernumber,
 * Achivka and AchivWin. Update watches Escape, and OnGUI copies ochki into the text mesh.
 */
using System.Collections;
using UnityEngine;

public class Global : MonoBehaviour {
	public string lvl;
	public int LevelVariation;
	private Vector3 currentPosition;
	public bool birds = true;
	public bool WaterLevel;
	public bool paused = false;
	public int countobject;
	public int needobject;
	private int i;
	public int flowernumber;
	public int[] flower;
	public int flowernumberstate;
	private static string tach;
	public int cubecount;
	public int stars;
	public int ochki;
	public int maxochki;
	public GameObject maincamera;
	private int j = 0;
	public bool won;
	public GameObject share_shot;
	public bool GoNextLevel = true;
	private int ii = 0;
	public GameObject text;
	public int LevelCount;
	public bool AchivWin;
	public int kamendown;
	public bool mousdown;
	public bool night;
	public bool tutor;
	public int[] Achivka;
	public bool windows;
	private float posl;
	private float post;
	private float posSw;
	private float posSh;
	private int fontSize;
	private float screenw;
	private float screenh;
	
	private void Start(){

		Debug.Log("level Count"+PlayerPrefs.GetInt("LevelCount"));
		// The key is the scene name plus "reset"; an unset key reads as 0, so the first load
		// stores 1 and each later load adds one.
		PlayerPrefs.SetInt(Application.loadedLevelName+"reset",PlayerPrefs.GetInt(Application.loadedLevelName+"reset")+1);
		GoNextLevel = true;
		// A level starts unpaused, however the last one was left.
		GameLogic.pausa = false;
		
		// Index 0 keeps the default 0, while indexes 1 to 7 start at -1.
		flower = new int[8];
		
		flower[1]=-1;
		flower[2]=-1;
		flower[3]=-1;
		flower[4]=-1;
		flower[5]=-1;
		flower[6]=-1;
		flower[7]=-1;
		
		// All 25 entries start at 0; the explicit assignments only repeat the array default.
		Achivka = new int[25];
		Achivka[0]=0;
		Achivka[1]=0;
		Achivka[2]=0;
		Achivka[3]=0;
		Achivka[4]=0;
		Achivka[5]=0;
		Achivka[6]=0;
		Achivka[7]=0;
		Achivka[8]=0;
		Achivka[9]=0;
		Achivka[10]=0;
		Achivka[11]=0;
		Achivka[12]=0;
		Achivka[13]=0;
		Achivka[14]=0;
		Achivka[15]=0;
		Achivka[16]=0;
		Achivka[17]=0;
		Achivka[18]=0;
		Achivka[19]=0;
		Achivka[20]=0;
		Achivka[21]=0;
		Achivka[22]=0;
		Achivka[23]=0;
		Achivka[24]=0;

		// The music object is found by its name, so a new instance is renamed from its clone name
		// to Music; in both branches it is told to PlayMusic.
		if(GameObject.Find("Music")==null){
			GameObject musnew = Instantiate(Resources.Load("prefabs/Music")) as GameObject;
			musnew.name = "Music";
			musnew.GetComponent<MusicPlay>().SendMessage("PlayMusic");

		}else GameObject.Find("Music").GetComponent<MusicPlay>().SendMessage("PlayMusic");
		
		// Each achievement block runs once per saved game: its PlayerPrefs flag is 0 until it is
		// set to 1 here. The Achivka entry is set to 1, then back to 0 only if the popup is shown
		// now; while AchivWin is already true the popup is skipped and the entry stays 1.
		if(PlayerPrefs.GetInt("Achivka_flower1")==0)
		if(Application.loadedLevelName=="tutor_lvl1"){
			PlayerPrefs.SetInt("Achivka_flower1",1);
			GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[17] = 1;
				if(GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin==false){
					GameObject Ach = Instantiate(Resources.Load("prefabs/achivment/AchiWin17")) as GameObject;
					GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[17] = 0;
					GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin = true;
					// Sound 1 mutes the popup, 2 sets it to full volume, and any other value
					// leaves the prefab's volume as it is.
					if(PlayerPrefs.GetInt("Sound")==1)Ach.GetComponent<AudioSource>().audio.volume = 0;
					if(PlayerPrefs.GetInt("Sound")==2)Ach.GetComponent<AudioSource>().audio.volume = 1;
					Ach.GetComponent<AudioSource>().Play();
					// The popup grows to scale 1 over 0.5 seconds with an elastic ease.
					iTween.ScaleTo (Ach,iTween.Hash
						("x", 1, "y", 1, "z", 1
							,"time",0.5f, "easetype", iTween.EaseType.easeOutElastic));
				}
			}
		// lvl_1_11 grants two achievements. On a first visit with both flags at 0, this block sets
		// AchivWin, so the Achivka4 block below skips its popup and leaves Achivka[3] at 1.
		if(PlayerPrefs.GetInt("Achivka_grib1")==0)
		if(Application.loadedLevelName=="lvl_1_11"){
			PlayerPrefs.SetInt("Achivka_grib1",1);
			GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[9] = 1;
				if(GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin==false){
					GameObject Ach = Instantiate(Resources.Load("prefabs/achivment/AchiWin9")) as GameObject;
					GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[9] = 0;
					GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin = true;
					if(PlayerPrefs.GetInt("Sound")==1)Ach.GetComponent<AudioSource>().audio.volume = 0;
					if(PlayerPrefs.GetInt("Sound")==2)Ach.GetComponent<AudioSource>().audio.volume = 1;
					Ach.GetComponent<AudioSource>().Play();
					iTween.ScaleTo (Ach,iTween.Hash
						("x", 1, "y", 1, "z", 1
							,"time",0.5f, "easetype", iTween.EaseType.easeOutElastic));
				}
			}
		//Achiv4
		if(PlayerPrefs.GetInt("Achivka4")==0)
			if(Application.loadedLevelName=="lvl_1_11"){
				PlayerPrefs.SetInt("Achivka4",1);
				GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[3] = 1;
				if(GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin==false){
					GameObject Ach = Instantiate(Resources.Load("prefabs/achivment/AchiWin4")) as GameObject;
					GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[3] = 0;
					GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin = true;
					// This block also applies the sound setting to the objects named Sound and
					// Sound2 when they exist.
					if(PlayerPrefs.GetInt("Sound")==1){
						Ach.GetComponent<AudioSource>().audio.volume = 0;
						if(GameObject.Find("Sound")) GameObject.Find("Sound").GetComponent<AudioSource>().volume=0;
						if(GameObject.Find("Sound2")) GameObject.Find("Sound2").GetComponent<AudioSource>().volume=0;
					}
					if(PlayerPrefs.GetInt("Sound")==2){
						Ach.GetComponent<AudioSource>().audio.volume = 1;
						if(GameObject.Find("Sound")) GameObject.Find("Sound").GetComponent<AudioSource>().volume=1;
						if(GameObject.Find("Sound2")) GameObject.Find("Sound2").GetComponent<AudioSource>().volume=1;
					}
					Ach.GetComponent<AudioSource>().Play();
					iTween.ScaleTo (Ach,iTween.Hash
							("x", 1, "y", 1, "z", 1
							,"time",0.5f, "easetype", iTween.EaseType.easeOutElastic));
				}
			}
			//Achiv6
		if(PlayerPrefs.GetInt("Achivka6")==0)
			if(Application.loadedLevelName=="lvl_4_48"){
				PlayerPrefs.SetInt("Achivka6",1);
				GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[5] = 1;
				if(GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin==false){
					GameObject Ach = Instantiate(Resources.Load("prefabs/achivment/AchiWin6")) as GameObject;
					GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[5] = 0;
					GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin = true;
					if(PlayerPrefs.GetInt("Sound")==1)Ach.GetComponent<AudioSource>().audio.volume = 0;
					if(PlayerPrefs.GetInt("Sound")==2)Ach.GetComponent<AudioSource>().audio.volume = 1;
					Ach.GetComponent<AudioSource>().Play();
					iTween.ScaleTo (Ach,iTween.Hash
						("x", 1, "y", 1, "z", 1
							,"time",0.5f, "easetype", iTween.EaseType.easeOutElastic));
				}
			}
		
		// An object named proigral must be in the scene; its renderer is switched on at each level
		// start.
		GameObject.Find("proigral").renderer.enabled = true;
		Application.targetFrameRate = 60;

		if(birds){
			StartCoroutine(StartBirds());
		}

		// Exit markers and butterflies are made only on levels where WaterLevel is unset.
		if(WaterLevel==false){
			StartCoroutine(GreenGrid());
			ButterFlyStart();
		}
	}

	/// <summary>
	/// The integer Random.Range excludes its upper bound, so each pick is Fly1 to Fly8; the three
	/// picks are independent and can repeat.
	/// </summary>
	void ButterFlyStart(){
		int r = Random.Range(1,9);
		int r2 = Random.Range(1,9);
		int r3 = Random.Range(1,9);
		Debug.Log("ABC+"+r+r2+r3);
		GameObject Fly = Instantiate(Resources.Load("prefabs/birds/Fly"+r.ToString())) as GameObject;
		GameObject Fly2 = Instantiate(Resources.Load("prefabs/birds/Fly"+r2.ToString())) as GameObject;
		GameObject Fly3 = Instantiate(Resources.Load("prefabs/birds/Fly"+r3.ToString())) as GameObject;
	}

	/// <summary>
	/// Waits 5 to 14 whole seconds, spawns three birds chosen from bird0 to bird12, then starts a
	/// new copy of itself, so spawning repeats while this component runs.
	/// </summary>
	public IEnumerator StartBirds(){
		yield return new WaitForSeconds(Random.Range(5,15));
		
		GameObject bird2 = Instantiate(Resources.Load("prefabs/birds/bird"+Random.Range(0,13).ToString())) as GameObject;
		GameObject bird22 = Instantiate(Resources.Load("prefabs/birds/bird"+Random.Range(0,13).ToString())) as GameObject;
		GameObject bird23 = Instantiate(Resources.Load("prefabs/birds/bird"+Random.Range(0,13).ToString())) as GameObject;
		StartCoroutine(StartBirds());
	}

	/// <summary>
	/// OnGUI can run several times a frame; it copies the score into the text mesh only when text
	/// is set.
	/// </summary>
	private void OnGUI(){
		if(text!=null){
		text.GetComponent<TextMesh>().text = ochki.ToString();
		}
	}
	
	/// <summary>
	/// Scans every active GameObject for the listed tile names, and each match is expected to carry
	/// DestroyOzer and BoxCollider. For each tile with Exit set and an enabled collider, a FinishX1
	/// marker named ExitBlock is placed at the tile's x and z at height 0.01, turned 270 degrees
	/// about x, with a 0.01 second pause before each.
	/// </summary>
	public IEnumerator GreenGrid(){	
		int i = 0;
		foreach ( GameObject go in FindObjectsOfType(typeof(GameObject))as GameObject[]){
			if(go.name == "ozer"||
				go.name == "fire"||
				go.name == "water"||
				go.name == "NoUp"||
				go.name == "NoDown"||
				go.name == "NoLeft"||
				go.name == "NoRight"||
				go.name == "NoDownNoLeft"||
				go.name == "NoUpNoLeft"||
				go.name == "NoRightNoLeft"||
				go.name == "NoDownNoRight"||
				go.name == "NoUpNoRight"||
				go.name == "NoDownNoUp"||
				go.name == "Exitinleft"||
				go.name == "Exitinright"||
				go.name == "Exitindown"||
				go.name == "Exitinup"||
				go.name == "inleft"||
				go.name == "inright"||

				go.name == "indown"||
				go.name == "inup"||
				go.name == "m_right"||
				go.name == "m_down"||
				go.name == "m_left"||
				go.name == "m_up"||
				go.name == "NoLeftRightDown"){
				i++;
				if(go.GetComponent<DestroyOzer>().Exit&&go.GetComponent<BoxCollider>().enabled==true){
					yield return new WaitForSeconds(0.01f);
					GameObject GreenGrid = Instantiate(Resources.Load("prefabs/FinishX1"), new Vector3(go.transform.position.x,0.01f,go.transform.position.z),  Quaternion.Euler(270,0, 0)) as GameObject;
					GreenGrid.name = "ExitBlock";
				}
			}
		}
	}
	
	private void Update () {
		// Escape only sets the pause, never clears it; a resume or the next level's start does.
		if(!GameLogic.pausa && Input.GetKeyDown(KeyCode.Escape)){
			GameLogic.pausa = true;
			// The pause button is optional; when it is present it is sent Pause.
			if(GameObject.Find("pause_button") != null){ 
				GameObject.Find("pause_button").SendMessage( "Pause"); 
			}
		}
	}
}
