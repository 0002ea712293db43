/*
 * Plays sounds loaded by name from Resources/Sounds. Mouse down plays FileName, or one of three
 * random clips when random is set. Mouse up does the same with the Up names when upMouse is set.
 * When trigger is set, clicks play nothing and any trigger entry plays FileName. Start adds the
 * AudioSource that every method plays through, and the volume follows the Sound preference.
 */
using UnityEngine;
using System.Collections;

public class SoundPlay : MonoBehaviour {
	public string FileName;
	public string FileUpName;
	public bool random;
	public int ran;
	public string ranFileName1;
	public string ranFileName2;
	public string ranFileName3;
	public string ranUpFileName1;
	public string ranUpFileName2;
	public string ranUpFileName3;
	public bool trigger;
	public bool OneShot0;
	public bool upMouse;
	
	void OnMouseDown () {
		if(PlayerPrefs.GetInt("Sound") == 1) audio.volume=0;
		if(PlayerPrefs.GetInt("Sound") == 2) audio.volume=1;
			if(random == false && trigger == false){
				
				
				
				if(PlayerPrefs.GetInt("Sound") == 1) audio.volume=0;
				if(PlayerPrefs.GetInt("Sound") == 2) audio.volume=1;
				
				audio.clip = (AudioClip)Resources.Load("Sounds/"+FileName);
			   audio.Play ();
			}
			if(random == true && trigger == false){
					 // The range excludes 1000, so 0 to 999 splits into thirds; for example, 500
					 // picks ranFileName2.
					 ran = Random.Range (0, 1000);
					 if(ran < 333) audio.clip = (AudioClip)Resources.Load("Sounds/"+ranFileName1);
					 if(ran < 666 && ran >= 333) audio.clip = (AudioClip)Resources.Load("Sounds/"+ranFileName2);
					 if(ran < 1000 && ran >= 666) audio.clip = (AudioClip)Resources.Load("Sounds/"+ranFileName3);
					 audio.Play ();
			}
		}
		void OnMouseUp () {
			if(upMouse == true){
			if(random == false && trigger == false){
				
				
				
				if(PlayerPrefs.GetInt("Sound") == 1) audio.volume=0;
				if(PlayerPrefs.GetInt("Sound") == 2) audio.volume=1;
				
				audio.clip = (AudioClip)Resources.Load("Sounds/"+FileUpName);
			   audio.Play ();
			}
			if(random == true && trigger == false){
					 ran = Random.Range (0, 1000);
					 if(ran < 333) audio.clip = (AudioClip)Resources.Load("Sounds/"+ranUpFileName1);
					 if(ran < 666 && ran >= 333) audio.clip = (AudioClip)Resources.Load("Sounds/"+ranUpFileName2);
					 if(ran < 1000 && ran >= 666) audio.clip = (AudioClip)Resources.Load("Sounds/"+ranUpFileName3);
					 audio.Play ();
			}
			}
		}
			void OnTriggerEnter (Collider coll) {
				if(trigger == true){
					// The volume is not refreshed here; it stays as Start or the last click set
					// it.
					audio.clip = (AudioClip)Resources.Load("Sounds/"+FileName);
			   audio.Play ();
				}
		}
	void Start(){
		// The source is added here and reached through audio, so playback relies on Start having
		// run.
		gameObject.AddComponent<AudioSource>();
		

		
		if(PlayerPrefs.GetInt("Sound") == 1) audio.volume=0;
		if(PlayerPrefs.GetInt("Sound") == 2) audio.volume=1;
		audio.playOnAwake = false;
		// OneShot0 sets volume to 1 after 0.2 s, unless the setting mutes.
		if(OneShot0 == true){StartCoroutine(Vol());
		
		
		}
	}

	public IEnumerator Vol(){
		yield return new WaitForSeconds(0.2f);
		if(PlayerPrefs.GetInt("Sound") != 1) audio.volume = 1;}

	void Update () {
	}
}
