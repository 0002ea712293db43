/*
 * Implements many interface buttons in one component, choosing each button's behaviour by its
 * object name. A click clears the pause flag, shrinks the button and plays its sound, then runs
 * the named action: restart, resume, closing an achievement pop-up, next level, return to the map,
 * toggling sound or music, or opening the shop icon window; releasing springs most buttons back.
 * State is shared through the Global component on GLOBAL, PlayerPrefs keys such as Sound, Music,
 * Skils and LevelCount, and the static Consts.sound and GameLogic.pausa. Sound and Music store 1
 * for off and 2 for on, and the unset default 0 toggles like on.
 */
using UnityEngine;
using System;
using System.Collections;

public class InterButton : MonoBehaviour {
	public bool radiobutton;
	public GameObject off;
	public GameObject on;
	public bool ok;
	/// <summary>
	/// Buttons hidden together with this one; restart and resume also disable the colliders of the
	/// first six, so at least six entries are needed there.
	/// </summary>
	public GameObject[] butt;
	public GameObject sounds;
	public GameObject achi_close;
	
	void Awake()
	{


	}
	// Use this for initialization
	void Start () {

		// Syncs the toggle icons with the saved setting; with the value 0 neither icon is changed.
		if(name == "but_sound"){
				

			sound();
				

		}
		if(name == "but_music"){
			
			music();		
			
			
		}
		sounds = GameObject.Find("Sound");
		

	}

	/// <summary>
	/// Waits for the 0.4 second close animation, then shows at most one pending achievement; the
	/// others keep waiting while it shows.
	/// </summary>
	public IEnumerator AchiClose(){
		 yield return new WaitForSeconds(0.4f);
	
		// Cleared first and set back only when a pending entry exists, so it ends false when none
		// is waiting.
		GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin = false;
		for(int i=0;i<24;i++){

			if(GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[i] == 1){
				GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[i] = 0;
				GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin = true;
				AchivWin(i);

				// Forces the loop to end after the first pending entry.
				i = 24;
			}

		}
		Destroy(achi_close);

	}

	void AchivWin(int number){
		// Converts the zero-based index to the prefab and key suffix: index 0 loads AchiWin1 and
		// saves Achivka1.
		number++;
		GameObject MainAchi = Instantiate( Resources.Load("prefabs/achivment/AchiWin"+number) ) as GameObject;



		iTween.ScaleTo(MainAchi,iTween.Hash("x",1, "y",1, "z",1,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		
		// Volume follows the sound setting; with the value 0 the prefab's own volume is kept.
		if(PlayerPrefs.GetInt("Sound") == 1){
				
			MainAchi.GetComponent<AudioSource>().audio.volume =0;
		}
		if(PlayerPrefs.GetInt("Sound") == 2){
				
			MainAchi.GetComponent<AudioSource>().audio.volume =1;	
		}

		MainAchi.audio.Play();

		PlayerPrefs.SetInt("Achivka"+number,1);

	}

	void  OnMouseDown (){


	

		if(PlayerPrefs.GetInt("Sound") == 1){
			
			audio.volume =0;
		}
		if(PlayerPrefs.GetInt("Sound") == 2){
			
			audio.volume =1;	
		}






	
		// Every click clears Global's paused flag when GLOBAL exists.
		if(GameObject.Find("GLOBAL") != null)GameObject.Find("GLOBAL").GetComponent<Global>().paused = false;

		if(name != "but_resume" && name != "but_restart")if(PlayerPrefs.GetInt("Sound") == 1){
			
			audio.volume =0;
		}
		if(PlayerPrefs.GetInt("Sound") == 2){
			
			audio.volume =1;	
		}


		// Shrinks to 0.8 on press; OnMouseUp springs it back except for resume and restart.
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.8f, "y",0.8f, "z",0.8f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));
		audio.Play();
		if(name == "but_nextlevel_win")
		{
	
		}
		if(name == "but_restart"){
			
			
			
			if(PlayerPrefs.GetInt("Sound") == 1){
				
				audio.volume =0;
			}
			if(PlayerPrefs.GetInt("Sound") == 2){
				
				audio.volume =1;	
			}
			
			
			audio.Play();

			// Its own collider and those of the first six butt entries are disabled so no further
			// click lands while the menu closes.
			GetComponent<SphereCollider>().enabled = false;
			GameObject.Find("interfeis").GetComponent<interfeis>().SendMessage("reset");
	
			for(int i=0;i<6;i++){
				
				butt[i].GetComponent<SphereCollider>().enabled = false;
				
			}
			closeButt();
			
			
		}

		if(name == "but_resume"){

			
			GetComponent<SphereCollider>().enabled = false;
			
			for(int i=0;i<6;i++){
				
				butt[i].GetComponent<SphereCollider>().enabled = false;
				
			}



			// resume re-enables only this button's collider, after one second, through winfalse.
			resume();

		}

		if(name == "but_achiclose"){
			if(PlayerPrefs.GetInt("Sound") == 1){
				
				audio.volume =0;
			}
			if(PlayerPrefs.GetInt("Sound") == 2){
				
				audio.volume =1;	
			}
			
			
			audio.Play();


			// Each child fades to alpha 0 in 0.2 s while the root shrinks to 0.7 over 0.4 s;
			// AchiClose waits that same 0.4 s before destroying it.
			foreach(Transform box in achi_close.transform)
			{
				
				iTween.ColorTo( box.gameObject, iTween.Hash("a",0, "time",0.2));
			}
			iTween.ScaleTo( achi_close, iTween.Hash("x", 0.7f, "y", 0.7f, "z", 0.7f, "time",0.4f,"easetype",iTween.EaseType.easeInCubic));
			
			
			StartCoroutine(AchiClose());
		}

		if(name == "but_nextlevel"){
			
			GetComponent<SphereCollider>().enabled = false;

			
			
			StartCoroutine(NextLevel());

		}
		if(name == "but_nextlevel2"){

			GetComponent<SphereCollider>().enabled = false;

			closeButt();

			StartCoroutine(NextLevel());


		}
		if(name == "but_sound"){
				
			// Toggle: on (2) or unset (0) turns sound off and saves 1; off (1) turns it on and
			// saves 2. The four named sources, where present, are muted or set to full volume to
			// match.
			if(PlayerPrefs.GetInt("Sound") == 2 || PlayerPrefs.GetInt("Sound") == 0){
				
				off.renderer.enabled = true;
				on.renderer.enabled = false;

				if(GameObject.Find("Sphere2") != null)GameObject.Find("Sphere2").GetComponent<AudioSource>().volume = 0;
				if(GameObject.Find("Sphere_shot") != null)GameObject.Find("Sphere_shot").GetComponent<AudioSource>().volume = 0;
				if(GameObject.Find("Sound") != null)GameObject.Find("Sound").GetComponent<AudioSource>().volume = 0;	
				if(GameObject.Find("Sound2") != null)GameObject.Find("Sound2").GetComponent<AudioSource>().volume = 0;						
				PlayerPrefs.SetInt("Sound",1);

				Consts.sound = false;

			}else{
				
				off.renderer.enabled = false;
				on.renderer.enabled = true;

				if(GameObject.Find("Sphere2") != null)GameObject.Find("Sphere2").GetComponent<AudioSource>().volume = 1;
					if(GameObject.Find("Sphere_shot") != null)GameObject.Find("Sphere_shot").GetComponent<AudioSource>().volume = 1;
				if(GameObject.Find("Sound") != null)GameObject.Find("Sound").GetComponent<AudioSource>().volume = 1;
				if(GameObject.Find("Sound2") != null)GameObject.Find("Sound2").GetComponent<AudioSource>().volume = 1;						
				PlayerPrefs.SetInt("Sound",2);
				
				Consts.sound = true;
			}
			PlayerPrefs.Save();
			
			sound();
			
			
		}
		if(name == "but_music"){
			
			// Same toggle for music, applied to the Music object's source; ok records whether
			// music was just turned off.
			if(PlayerPrefs.GetInt("Music") == 2 || PlayerPrefs.GetInt("Music") == 0){

				ok =true;

			
				Debug.Log("MUSIC Off");
				off.renderer.enabled = true;
				on.renderer.enabled = false;

				

				if(GameObject.Find("Music") != null)GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;	


				
				PlayerPrefs.SetInt("Music",1);

			}else{
				
				Debug.Log("MUSIC ON");
				ok =false;
				off.renderer.enabled = false;
				on.renderer.enabled = true;
				


				if(GameObject.Find("Music") != null)GameObject.Find("Music").GetComponent<AudioSource>().volume = 1;

				
				PlayerPrefs.SetInt("Music",2);

				
				
				
			}
			PlayerPrefs.Save();
			music();
			
			
		}


		if(name == "but_window"){
			
			GetComponent<SphereCollider>().enabled = false;
			
			StartCoroutine(WinShow());

			resume();
		}


		if(name == "but_mainmenu"){		
			GetComponent<SphereCollider>().enabled = false;
		

			closeButt();



			StartCoroutine(map());

		}

	}


	/// <summary>
	/// Moves proigral to height 12, fades it to opaque over 0.5 s, mutes Music, then loads the map
	/// scene and resets the saved wons value.
	/// </summary>
	public IEnumerator map(){
		GameObject.Find("proigral").transform.position = new Vector3(GameObject.Find("proigral").transform.position.x,12,GameObject.Find("proigral").transform.position.z);
		
		iTween.ColorTo(GameObject.Find("proigral"),iTween.Hash("a",1.0f, "time",0.5f));

		yield return new WaitForSeconds(0.5f);

		if(GameObject.Find("Music") != null)GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;
		Application.LoadLevel("map");

		PlayerPrefs.SetInt("wons",0);
	}


	public IEnumerator TrueCollider(GameObject obj){

		
		yield return new WaitForSeconds(1);

		
		obj.GetComponent<SphereCollider>().enabled = true;


	}

	public IEnumerator NextLevel()
	{

		// Spends one skip when skips remain, the level being left is beyond the saved progress and
		// it was not won: Skils 3, saved LevelCount 4, Global LevelCount 5, won false gives Skils
		// 2.
		if(PlayerPrefs.GetInt("Skils") > 0 && (PlayerPrefs.GetInt("LevelCount") < (GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount)) && !GameObject.Find("GLOBAL").GetComponent<Global>().won){

			PlayerPrefs.SetInt("Skils",PlayerPrefs.GetInt("Skils")-1);
			Debug.Log("SKIPS COUNT: " + PlayerPrefs.GetInt("Skils"));
		}


		// Raises the saved LevelCount to the current one; a lower current count leaves it
		// untouched.
		if ( PlayerPrefs.GetInt("LevelCount") < (GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount) )
					
		{
			PlayerPrefs.SetInt("LevelCount",GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount);
		}
		PlayerPrefs.SetInt("WinTimeSecond",0);
		// The key is lvl followed by LvlVariation, so each level keeps its own variation value.
		PlayerPrefs.SetInt(GameObject.Find("GLOBAL").GetComponent<Global>().lvl+"LvlVariation",GameObject.Find("GLOBAL").GetComponent<Global>().LevelVariation);

	
		GameObject.Find("proigral").transform.position = new Vector3(GameObject.Find("proigral").transform.position.x,12,GameObject.Find("proigral").transform.position.z);
		GameObject.Find("proigral").GetComponent<BoxCollider>().enabled =true;

		yield return new WaitForSeconds(0.1f);


		
		PlayerPrefs.SetString("lvl",GameObject.Find("GLOBAL").GetComponent<Global>().lvl);
		
		
		if(GameObject.Find("Camerainter") != null)GameObject.Find("Camerainter").GetComponent<Camera>().enabled =false;
		if(GameObject.Find("CameraShop") != null)GameObject.Find("CameraShop").GetComponent<Camera>().enabled =false;
		
		GameObject	Loader = Instantiate(Resources.Load("prefabs/Loading")) as GameObject;
		
		// Runs once: end_game is saved as 1, so reaching level count 50 again skips the analytics
		// event and placement.
		if(GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount == 50 && PlayerPrefs.GetInt("end_game") == 0){
			PlayerPrefs.SetInt("end_game",1);			
			FlurryManagerMy.startSession();
			FlurryManagerMy.logEvent("end_game");
			GameObject.Find("PlayHavenManager").SendMessage("Placment","end_game");
			
		}
		

		
		
		iTween.ColorTo(GameObject.Find("BackForLoading"),iTween.Hash("a",1 , "time",0.3f));


		// With music on, the sounds source loses 0.05 volume 20 times at 0.05 s intervals, taking
		// a full volume of 1 to 0 over about one second.
		if(PlayerPrefs.GetInt("Music") == 2){
			for(int i=0;i<20;i++){
							
				yield return new WaitForSeconds(0.05f);
				if(sounds != null)sounds.GetComponent<AudioSource>().volume  = sounds.GetComponent<AudioSource>().volume - 0.05f;
				
			}
		}


		// Integer Random.Range excludes its maximum, so the wait is 1, 2 or 3 seconds.
		yield return new WaitForSeconds(UnityEngine.Random.Range(1,4));
		
		// Loads the scene named by Global.lvl only when GoNextLevel is set.
		if(GameObject.Find("GLOBAL").GetComponent<Global>().GoNextLevel) Application.LoadLevel(GameObject.Find("GLOBAL").GetComponent<Global>().lvl);


	}


	/// <summary>
	/// Fades LevelText out, shrinks and fades every butt entry, and shrinks this button, without
	/// re-enabling any collider.
	/// </summary>
	void closeButt(){

	
		
		iTween.ColorTo(GameObject.Find("LevelText"),iTween.Hash("a",0, "time",0.5f));

		foreach (GameObject box in butt )
		{
			
			iTween.ScaleTo( box, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time",1f,"easetype",iTween.EaseType.easeInOutElastic));
			iTween.ColorTo( box.gameObject, iTween.Hash("a",0, "time",0.5f));		

		}
			iTween.ScaleTo( gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time",1f,"easetype",iTween.EaseType.easeInOutElastic));
	}

	/// <summary>
	/// Hides the menu like closeButt, also sends play to interfeis, then winfalse restores this
	/// button's collider and clears GameLogic.pausa after one second.
	/// </summary>
	void resume(){

		iTween.ColorTo(GameObject.Find("LevelText"),iTween.Hash("a",0, "time",0.5f));

		
		foreach (GameObject box in butt )
		{
			
			iTween.ScaleTo( box, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time",1f,"easetype",iTween.EaseType.easeInOutElastic));
			iTween.ColorTo( box.gameObject, iTween.Hash("a",0, "time",0.5f));
			
		}

		GameObject.Find("interfeis").GetComponent<interfeis>().SendMessage("play");
		iTween.ScaleTo( gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time",1f,"easetype",iTween.EaseType.easeInOutElastic));
		
		StartCoroutine(winfalse());
	}


	public IEnumerator winfalse(){
		
		yield return new WaitForSeconds(1);
		
		GetComponent<SphereCollider>().enabled = true;
		GameLogic.pausa = false;
	}


	void  OnMouseUp (){

		if(name != "but_resume" && name != "but_restart"){

		iTween.ScaleTo(gameObject,iTween.Hash("x",1f, "y",1f, "z",1f,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));

		}
	}

	/// <summary>
	/// Shows the off icon for a saved 1 and the on icon for 2; any other value leaves both as they
	/// are.
	/// </summary>
	void music(){
			
			
		if(PlayerPrefs.GetInt("Music") == 1){
				
				off.renderer.enabled = true;
				on.renderer.enabled = false;
				
		}
		if(PlayerPrefs.GetInt("Music") == 2){
				
				off.renderer.enabled = false;
				on.renderer.enabled = true;
				
		}
		
			
	}

	void sound(){
		 
		if(PlayerPrefs.GetInt("Sound") == 1){

			audio.volume =0;

			off.renderer.enabled = true;
			on.renderer.enabled = false;


		}
		if(PlayerPrefs.GetInt("Sound") == 2){
			
			
			
			audio.volume =1;
			
			off.renderer.enabled = false;
			on.renderer.enabled = true;

		}
		
		
	}


	public IEnumerator WinShow(){

		yield return new WaitForSeconds(0.2f);
		GameObject WIN = Instantiate(Resources.Load("prefabs/IconShop"),new Vector3(500, 50,500),Quaternion.Euler(0,0,0)) as GameObject;

	
		foreach (Transform child in WIN.transform)
		{

			// Back_day fades only to half opacity; every other child becomes fully opaque.
			if(child.name != "Back_day"){
				iTween.ColorTo( child.gameObject, iTween.Hash("a",1f, "time",0.7f));
			}else{
				iTween.ColorTo( child.gameObject, iTween.Hash("a",0.5f, "time",0.7f));
			}


		}
		
		
		WIN.name = "IconShop";
		iTween.ScaleTo(WIN,iTween.Hash("x",1, "y",1, "z",1,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));

	}
}
