/*
 * Drives the in-level buttons and the end-of-level screens. A click either restarts or pauses,
 * depending on the clicked object's name, and also closes any open hint window. The coroutines
 * woon and proigral hide the play controls and pop in the woonbutton set, and priz awards up to
 * three prizes from flowers. ChekNextlvl, Pause and proigral lock or unlock the next-level button
 * by comparing the saved "LevelCount" with Global.LevelCount. Every other object is found by name,
 * so renaming but_nextlevel to but_nextlevel_win and back changes what later GameObject.Find calls
 * see.
 */
using UnityEngine;
using System.Collections;

public class PauseButton : MonoBehaviour {
	/// <summary>
	/// Menu buttons that Pause scales and fades in, and that woon, proigral and resume shrink away.
	/// </summary>
	public GameObject[] inter;
	public GameObject interf;
	/// <summary>
	/// End-of-level buttons that woon and proigral scale in one after another, 0.1 s apart.
	/// </summary>
	public GameObject[] woonbutton;
	/// <summary>
	/// Score compared with Global.maxochki in priz to decide how many prizes are shown.
	/// </summary>
	public int flowers;
	/// <summary>
	/// Meshes that priz swaps onto the prize and empty slots when Global.night is set.
	/// </summary>
	public Mesh ampty;
	public Mesh flower;
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Runs for whichever button carries this script; the branches are keyed on the object's name,
	/// and the hint checks below run on every click.
	/// </summary>
	void OnMouseDown(){
		if(name == "restart_but"){
			// The second tween is delayed by the first one's 0.3 s, so the button pops to 1.4 and
			// then settles back at 1.682358.
			iTween.ScaleTo(gameObject, iTween.Hash("x", 1.4f, "y", 1.4f, "z", 1.4f, "time", .3f, "easetype", iTween.EaseType.easeOutElastic));

			iTween.ScaleTo(gameObject, iTween.Hash("x", 1.682358f, "y", 1.682358f, "z", 1.682358f, "time", .3f, "delay", .3f, "easetype", iTween.EaseType.easeOutElastic));
			GameObject.Find ("interfeis").GetComponent<interfeis>().SendMessage("reset");
            // The collider is turned off so repeated clicks cannot send reset again while the
            // restart runs.
            gameObject.GetComponent<SphereCollider>().enabled = false;
		}
		if(name == "pause_button"){
			Pause();
		}
		// The hint checks run whatever the button's name is, so restart and pause also dismiss
		// open hints.
		if(GameObject.Find ("photo_but") != null && GameObject.Find ("photo_but").GetComponent<PhotoButton>().ShowHint){
			GameObject.Find ("photo_but").GetComponent<PhotoButton>().SendMessage("HideHintButtons");
		}
		if(GameObject.Find ("hint") != null){
		    if(GameObject.Find ("hint").GetComponent<HintButton>().ShowHint){
			   GameObject.Find ("hint").GetComponent<HintButton>().SendMessage("HideHintButtons");
		    }
		   // win is set while a hint window is open; WinClose on closeu destroys that window and
		   // clears win again.
		   if(GameObject.Find ("hint").GetComponent<HintButton>().win){
			GameObject.Find ("closeu").GetComponent<DestroyObj>().SendMessage("WinClose");
			}
		}
	
	}
	/// <summary>
	/// Also reachable from other scripts; it closes any open window, marks the game paused, fades
	/// the menu buttons in and keeps the next level locked until it is reached.
	/// </summary>
	public void Pause(){
		if(GameObject.Find("closeu") != null){
		  GameObject.Find ("closeu").GetComponent<DestroyObj>().SendMessage("WinClose");
		}
		// Same pulse as restart: shrink to 0.8, then back to 1 after 0.3 s.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "z", 0.8f, "time", .3f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", .3f, "delay", .3f, "easetype", iTween.EaseType.easeOutElastic));
        if(GameObject.Find ("GLOBAL") != null){
		    GameObject.Find ("GLOBAL").GetComponent<Global>().paused = true;
		}
		GameObject.Find ("interfeis").GetComponent<interfeis>().SendMessage("Menu");
        // Each button is scaled up, made clickable again and faded to full alpha, undoing the zero
        // scale left by woon, proigral or resume.
        foreach(GameObject button in inter){
			iTween.ScaleTo(button, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
            button.GetComponent<SphereCollider>().enabled = true;
            iTween.ColorTo(button.gameObject, iTween.Hash("a",1,"time",0.2f));
            
		}
		   iTween.ColorTo(GameObject.Find("LevelText"),iTween.Hash("a",1,"time",0.5f));
		// Tutorial and water levels skip the lock. Otherwise, with a saved LevelCount of 4 and a
		// current LevelCount of 5, color_nl2 is hidden and but_nextlevel2 stops taking clicks.
		if(!GameObject.Find("GLOBAL").GetComponent<Global>().tutor && !GameObject.Find("GLOBAL").GetComponent<Global>().WaterLevel){
			  if(PlayerPrefs.GetInt("LevelCount") < GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount ){
				  GameObject.Find ("color_nl2").renderer.enabled = false;
				GameObject.Find("but_nextlevel2").GetComponent<SphereCollider>().enabled = false;
			  }
			}
	}
	public void ChekNextlvl(){
		// Same lock test as Pause: this applies only outside the tutorial and only when the saved
		// LevelCount is below the current one.
		if(!GameObject.Find("GLOBAL").GetComponent<Global>().tutor && PlayerPrefs.GetInt("LevelCount") < GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount ){
			GameObject.Find ("color_nl").renderer.enabled = false;
		   // A time of 0 applies the 0.3 alpha at once, dimming the second next-level graphic.
		   iTween.ColorTo(GameObject.Find("nextlvl_button2"), iTween.Hash("a",0.3f,"time",0));
	     // Both branches rename but_nextlevel_win back to but_nextlevel, which reverses proigral's
	     // rename, then show color_nl at full alpha and print the Skils count. Only the Skils == 0
	     // branch re-enables the collider, and only the other branch allows the renamed object to
	     // be missing.
	     if(PlayerPrefs.GetInt("Skils") == 0){
				GameObject.Find("but_nextlevel_win").name = "but_nextlevel";
			   GameObject.Find("but_nextlevel").GetComponent<SphereCollider>().enabled = true;
			   GameObject.Find ("color_nl").renderer.enabled = true;
			   iTween.ColorTo(GameObject.Find("nextlvl_button"), iTween.Hash("a",1,"time",0));
			   GameObject.Find("TextSkil").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Skils").ToString();
		  }else{
			  if(GameObject.Find("but_nextlevel_win") != null)
				GameObject.Find("but_nextlevel_win").name = "but_nextlevel";
			 
			  GameObject.Find ("color_nl").renderer.enabled = true;
			   iTween.ColorTo(GameObject.Find("nextlvl_button"), iTween.Hash("a",1,"time",0));
			   GameObject.Find("TextSkil").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Skils").ToString();
		}  
		}
	}
	public IEnumerator Blur(){

		float i = 0;
		// blurSpread is not reset first, so each run adds to whatever spread the camera already
		// has.
		Camera.main.GetComponent<BlurEffect>().iterations = 5;
		// The loop takes about 25 steps of 0.02, each waiting at least 0.01 s, so blurSpread grows
		// by about 0.5 in total.
		while(i < 0.5f) {
			yield return new WaitForSeconds(.01f);
			Camera.main.GetComponent<BlurEffect>().blurSpread = Camera.main.GetComponent<BlurEffect>().blurSpread+.02f;
			i = i+0.02f;
		}
	}
	
	public IEnumerator woon(){
		  // Runs only while the saved "rate" value is 0; the inner branch is reached when
		  // Global.LevelCount is a multiple of 6, such as 6 or 12.
		  if( PlayerPrefs.GetInt("rate") == 0){
				int RandomLike = Random.Range(0, 5);
				Debug.Log("Rate Open");
				if(GameObject.Find("GLOBAL") != null && GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount % 6 == 0 )
				{
					GameObject Reciver = GameObject.Find ("_Controller");

					Debug.Log("Rate Open Show");
				}
		}
		
	    // A time of 0 hides this button and the inter buttons immediately, before the win buttons
	    // appear.
	    iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0f, "easetype", iTween.EaseType.easeOutElastic));
		 foreach(GameObject button in inter){
			iTween.ScaleTo(button, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0f, "easetype", iTween.EaseType.easeOutElastic));
		}
	    GameObject.Find ("interfeis").GetComponent<interfeis>().SendMessage("Menu");
		// Each button waits 0.1 s before it scales in, so with four buttons the last one starts
		// 0.4 s after the first.
		foreach(GameObject button in woonbutton){
			yield return new WaitForSeconds(0.1f);
			iTween.ScaleTo(button, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}
		// TextSkil and redplane are hidden only after every win button has started its tween.
		GameObject.Find("TextSkil").renderer.enabled = false;
		GameObject.Find("redplane").renderer.enabled = false;
	}
	public IEnumerator proigral(){
		
	    // Hides the pause button and the inter buttons instantly, the same way woon does.
	    iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0f, "easetype", iTween.EaseType.easeOutElastic));
		foreach(GameObject button in inter){
			iTween.ScaleTo(button, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0f, "easetype", iTween.EaseType.easeOutElastic));
		}
	
		if(!GameObject.Find("GLOBAL").GetComponent<Global>().tutor){
			if(PlayerPrefs.GetInt("LevelCount") < GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount ){
				GameObject.Find ("color_nl").renderer.enabled = false;
				// Renaming makes later GameObject.Find("but_nextlevel") calls miss this object
				// until ChekNextlvl or the branch below renames it back.
				GameObject.Find("but_nextlevel").name = "but_nextlevel_win";
				iTween.ColorTo(GameObject.Find("nextlvl_button2"), iTween.Hash("a",0.3f,"time",0));
				// When skills remain and the level was not won, the button is restored straight
				// away and made clickable, and the Skils count is shown on TextSkil.
				if(PlayerPrefs.GetInt("Skils") > 0 && !GameObject.Find("GLOBAL").GetComponent<Global>().won){
				   GameObject.Find("but_nextlevel_win").name = "but_nextlevel";
				   GameObject.Find("but_nextlevel").GetComponent<SphereCollider>().enabled = true;
				   GameObject.Find ("color_nl").renderer.enabled = true;
				   iTween.ColorTo(GameObject.Find("nextlvl_button"), iTween.Hash("a",1,"time",0));
				   GameObject.Find("TextSkil").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Skils").ToString();
				}
			}
		}else{
			// In the tutorial, next-level is always disabled and dimmed, and the skill counter and
			// red plane are hidden.
			GameObject.Find ("color_nl").renderer.enabled = false;
			if(GameObject.Find("but_nextlevel") != null)
		        GameObject.Find("but_nextlevel").GetComponent<SphereCollider>().enabled = false;
			  iTween.ColorTo(GameObject.Find("nextlvl_button"), iTween.Hash("a",0.3f,"time",0));
			GameObject.Find("TextSkil").renderer.enabled = false;
			GameObject.Find("redplane").renderer.enabled = false;
		}
		
		 foreach(GameObject button in woonbutton){
			yield return new WaitForSeconds(0.1f);
			iTween.ScaleTo(button, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}
		// Random.Range with int bounds excludes the upper bound, so the text comes from node 65,
		// 66 or 67.
		GameObject.Find("3dtextTotal").GetComponent<TextMesh>().text = Camera.main.GetComponent<MyLoadXML>().nodeList[Random.Range(65, 68)].InnerText;
	}
	   
	public IEnumerator priz(){
		
		// At night the prize and empty slots get the meshes held in ampty and flower before the
		// slots are shown.
		if(GameObject.Find ("GLOBAL").GetComponent<Global>().night){
			GameObject.Find("empty").GetComponent<MeshFilter>().mesh = ampty;
			GameObject.Find("empty2").GetComponent<MeshFilter>().mesh = ampty;
			GameObject.Find("empty3").GetComponent<MeshFilter>().mesh = ampty;
			GameObject.Find("priz_1").GetComponent<MeshFilter>().mesh = flower;
			GameObject.Find ("priz_2").GetComponent<MeshFilter>().mesh = flower;
			GameObject.Find ("priz_3").GetComponent<MeshFilter>().mesh = flower;
		}
		GameObject.Find("empty").renderer.enabled = true;
		GameObject.Find("empty2").renderer.enabled = true;
		GameObject.Find("empty3").renderer.enabled = true;
		// Fades proigral toward 0.9 alpha over a long 15 s, so the tween continues while the
		// prizes animate.
		iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a",0.9f,"time",15f));
		// The three branches are exclusive. With maxochki = 30, a score of 30 or more gives three
		// prizes, 10 to 29 gives two, 1 to 9 gives one, and 0 gives none.
		if(flowers >= GameObject.Find("GLOBAL").GetComponent<Global>().maxochki){
		    Debug.Log ("3 zvezdi");
			iTween.ScaleTo(GameObject.Find("priz_1"), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			// The holder spins 3600° over 30 s and loops, while the next tween pulses its scale to
			// 1.5 and back.
			iTween.RotateTo(GameObject.Find("podpriz"), iTween.Hash("y", 3600f, "time", 30f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("podpriz"), iTween.Hash("x", 1.5f, "y", 1.5f, "z", 1.5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
			// Every prize step replays the same Part_priz1 particle system.
			GameObject.Find("Part_priz1").particleSystem.Play();
			
			// A fresh AudioSource plays the BONUS1 clip once. A saved Sound of 1 mutes it, 2 plays
			// it at full volume, and any other value keeps the default volume.
			GameObject.Find("podpriz").AddComponent<AudioSource>() ;
		    GameObject.Find("podpriz").GetComponent<AudioSource>().playOnAwake=false;
            GameObject.Find("podpriz").GetComponent<AudioSource>().audio.loop = false;
		    GameObject.Find("podpriz").GetComponent<AudioSource>().audio.clip= (AudioClip)Resources.Load("Sounds/BONUS1");
			if(PlayerPrefs.GetInt("Sound") == 1){
			  GameObject.Find("podpriz").GetComponent<AudioSource>().audio.volume=0;
			}
			if(PlayerPrefs.GetInt("Sound") == 2){
			    GameObject.Find("podpriz").GetComponent<AudioSource>().audio.volume=1;
			}
			GameObject.Find("podpriz").GetComponent<AudioSource>().audio.Play();
			// The 0.5 s waits stagger the prizes, so the third one appears 1 s after the first.
			yield return new WaitForSeconds(.5f);
			iTween.ScaleTo(GameObject.Find("priz_2"), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.RotateTo(GameObject.Find("podpriz2"), iTween.Hash("y", 3600f, "time", 30f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("podpriz2"), iTween.Hash("x", 1.5f, "y", 1.5f, "z", 1.5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
			GameObject.Find("Part_priz1").particleSystem.Play();
			GameObject.Find("podpriz2").AddComponent<AudioSource>() ;
			GameObject.Find("podpriz2").GetComponent<AudioSource>().playOnAwake=false;
		    GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.loop = false;
		    GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.clip= (AudioClip)Resources.Load("Sounds/BONUS1");
			if(PlayerPrefs.GetInt("Sound") == 1){
			  GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.volume=0;
			}
			if(PlayerPrefs.GetInt("Sound") == 2){
			    GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.volume=1;
			}
			GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.Play();
			yield return new WaitForSeconds(.5f);
			iTween.ScaleTo(GameObject.Find("priz_3"), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.RotateTo(GameObject.Find("podpriz3"), iTween.Hash("y", 3600f, "time", 30f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("podpriz3"), iTween.Hash("x", 1.5f, "y", 1.5f, "z", 1.5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
			GameObject.Find("Part_priz1").particleSystem.Play();
			GameObject.Find("podpriz3").AddComponent<AudioSource>() ;
			GameObject.Find("podpriz3").GetComponent<AudioSource>().playOnAwake=false;
            GameObject.Find("podpriz3").GetComponent<AudioSource>().audio.loop = false;
		    GameObject.Find("podpriz3").GetComponent<AudioSource>().audio.clip= (AudioClip)Resources.Load("Sounds/BONUS1");
			if(PlayerPrefs.GetInt("Sound") == 1){
			  GameObject.Find("podpriz3").GetComponent<AudioSource>().audio.volume=0;
			}
			if(PlayerPrefs.GetInt("Sound") == 2){
			    GameObject.Find("podpriz3").GetComponent<AudioSource>().audio.volume=1;
			}
			GameObject.Find("podpriz3").GetComponent<AudioSource>().audio.Play();
		}
		// Two-prize tier: at least a third of maxochki, but below the full amount.
		if(flowers >= GameObject.Find("GLOBAL").GetComponent<Global>().maxochki/3 && flowers < GameObject.Find("GLOBAL").GetComponent<Global>().maxochki){
		    Debug.Log ("2 zvezdi");
			iTween.ScaleTo(GameObject.Find("priz_1"), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.RotateTo(GameObject.Find("podpriz"), iTween.Hash("y", 3600f, "time", 30f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("podpriz"), iTween.Hash("x", 1.5f, "y", 1.5f, "z", 1.5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
			GameObject.Find("Part_priz1").particleSystem.Play();
			GameObject.Find("podpriz").AddComponent<AudioSource>() ;
		    GameObject.Find("podpriz").GetComponent<AudioSource>().playOnAwake=false;
            GameObject.Find("podpriz").GetComponent<AudioSource>().audio.loop = false;
		    GameObject.Find("podpriz").GetComponent<AudioSource>().audio.clip= (AudioClip)Resources.Load("Sounds/BONUS1");
			if(PlayerPrefs.GetInt("Sound") == 1){
			  GameObject.Find("podpriz").GetComponent<AudioSource>().audio.volume=0;
			}
			if(PlayerPrefs.GetInt("Sound") == 2){
			    GameObject.Find("podpriz").GetComponent<AudioSource>().audio.volume=1;
			}
			GameObject.Find("podpriz").GetComponent<AudioSource>().audio.Play();
			yield return new WaitForSeconds(.5f);
			iTween.ScaleTo(GameObject.Find("priz_2"), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.RotateTo(GameObject.Find("podpriz2"), iTween.Hash("y", 3600f, "time", 30f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("podpriz2"), iTween.Hash("x", 1.5f, "y", 1.5f, "z", 1.5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
			GameObject.Find("Part_priz1").particleSystem.Play();
			GameObject.Find("podpriz2").AddComponent<AudioSource>() ;
			GameObject.Find("podpriz2").GetComponent<AudioSource>().playOnAwake=false;
            GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.loop = false;
		    GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.clip= (AudioClip)Resources.Load("Sounds/BONUS1");
			if(PlayerPrefs.GetInt("Sound") == 1){
			  GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.volume=0;
			}
			if(PlayerPrefs.GetInt("Sound") == 2){
			    GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.volume=1;
			}
			GameObject.Find("podpriz2").GetComponent<AudioSource>().audio.Play();
		}
	
		// One-prize tier: a score above zero that is still below a third of maxochki.
		if(flowers > 0 && flowers < GameObject.Find("GLOBAL").GetComponent<Global>().maxochki/3){
		    Debug.Log ("1 zvezdi");
 			iTween.ScaleTo(GameObject.Find("priz_1"), iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.RotateTo(GameObject.Find("podpriz"), iTween.Hash("y", 3600f, "time", 30f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("podpriz"), iTween.Hash("x", 1.5f, "y", 1.5f, "z", 1.5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong));
			GameObject.Find("Part_priz1").particleSystem.Play();
			GameObject.Find("podpriz").AddComponent<AudioSource>() ;
			if(PlayerPrefs.GetInt("Sound") == 1){
			  GameObject.Find("podpriz").GetComponent<AudioSource>().audio.volume=0;
			}
			if(PlayerPrefs.GetInt("Sound") == 2){
			    GameObject.Find("podpriz").GetComponent<AudioSource>().audio.volume=1;
			}
			GameObject.Find("podpriz").GetComponent<AudioSource>().playOnAwake=false;
            GameObject.Find("podpriz").GetComponent<AudioSource>().audio.loop = false;
            GameObject.Find("podpriz").GetComponent<AudioSource>().audio.clip= (AudioClip)Resources.Load("Sounds/BONUS1");
			GameObject.Find("podpriz").GetComponent<AudioSource>().audio.Play();
		}
						
						
	}			   
	void resume(){
		// Hides the level title and shrinks the menu buttons back to zero over 1 s.
		GameObject.Find ("LevelText").renderer.enabled = false;
		foreach(GameObject button in inter){
			iTween.ScaleTo(button, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1f, "easetype", iTween.EaseType.easeInOutElastic));
			// The message is sent inside the loop, so it goes once per inter button, and never if
			// inter is empty.
			GameObject.Find ("interfeis").GetComponent<interfeis>().SendMessage("play");
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
