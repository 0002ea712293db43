/*
 * Plays named clips by cloning its own game object once per sound, so clips overlap on separate
 * AudioSources. Each Play overload instantiates a copy, links the copy's main back to this
 * original, counts it in coutPlays and sends StartPlay to the copy. It then resets rndPitch and
 * Pitch here so the next call starts from defaults. A non-looping copy destroys itself in Update
 * once its source stops, and lowers the original's count.
 */
using UnityEngine;
using System.Collections;

public class AudioPlay : MonoBehaviour {
	AudioSource source;
	bool startplay;
	public bool rndPitch;
	public float Pitch;
	public bool loop;
	public bool music;
	public float volume;
	public enum value {on,off};
	
	
	public GameObject[] Clons;
	public AudioPlay main;
	public int priority;
	
	
	
	public int coutPlays;
	
	public value set=value.on;
	void  Awake (){
		DontDestroyOnLoad (this.gameObject);
	}
	// Use this for initialization
	
	void Start () {
		source=gameObject.GetComponent<AudioSource>();
		
	}
	/// <summary>
	/// Sets the source volume to full or silent from the on/off setting; Start must have run so
	/// source is assigned.
	/// </summary>
	public void Check(){
		
		switch (set) {
		case value.on:
			set=value.on;
			source.volume=1;
		break;
		case value.off:
			set=value.off;
			source.volume=0;
		break;
		}
	}
	public void Play(string name){
		
		
		
		
		
		// The copy takes this component's field values, so rndPitch, Pitch and loop set by the
		// caller just before reach it.
		GameObject Obj=Instantiate(this.gameObject,this.transform.position,this.transform.rotation)as GameObject;
		Obj.GetComponent<AudioPlay>().main=gameObject.GetComponent<AudioPlay>();
		
		
		coutPlays+=1;
		Obj.SendMessage("StartPlay",name);
		
		
		
		
		rndPitch=false;
		Pitch=1;
		
		
		
		
		
	}
	public void Play(string name,float vol){
		GameObject Obj=Instantiate(this.gameObject,this.transform.position,this.transform.rotation)as GameObject;
		
		Obj.GetComponent<AudioPlay>().volume=vol;
		Obj.GetComponent<AudioPlay>().main=gameObject.GetComponent<AudioPlay>();
		Obj.SendMessage("StartPlay",name);
		coutPlays+=1;
		rndPitch=false;
		Pitch=1;
		
	}
	
	public void Play(string name,float vol,int priority){
		
		GameObject Obj=Instantiate(this.gameObject,this.transform.position,this.transform.rotation)as GameObject;
		Obj.GetComponent<AudioPlay>().volume=vol;
		Obj.GetComponent<AudioPlay>().main=gameObject.GetComponent<AudioPlay>();
		
		Obj.GetComponent<AudioPlay>().priority=priority;
		Obj.SendMessage("StartPlay",name);
		
		
		
		
		
		coutPlays+=1;
		rndPitch=false;
		Pitch=1;
		
	}
	
	
	public void PlayMusic(string name){
		
		Debug.Log(name);
		
		
		StartCoroutine(StartPlay(name));
	}
	
	
	public IEnumerator  StartPlay(string name){
		
		
		source=gameObject.GetComponent<AudioSource>();
		
		if(priority==0){
			// With no explicit priority, the number drops by 10 per counted play, e.g. 128 with 3
			// plays gives 98.
			source.priority=source.priority-(main.coutPlays*10);
		}
		else{
			source.priority=priority;
			
		}
		source.clip=(AudioClip)Resources.Load ("Sounds/"+name, typeof(AudioClip));
		// Sound setting 1 mutes and 2 enables; any other value keeps the source's current volume.
		// A volume given to Play replaces the full or kept one.
		if(PlayerPrefs.GetInt("Sound")==1){
			source.volume=0;
		}
		if(PlayerPrefs.GetInt("Sound")==2){
			source.volume=1;
		}
		if(volume>0&&PlayerPrefs.GetInt("Sound")!=1)source.volume=volume;
		source.pitch=Pitch;
		
		
		source.loop=loop;
		if(rndPitch){
			// Random pitch from 1.0 to 1.5 replaces Pitch.
			source.pitch=Random.RandomRange(100f,150f)/100f;
		}
		
		source.Play();
		
		// Looping sources never set startplay, so Update never destroys them.
		if(!source.loop){
			startplay=true;
		}
		volume=0;
		yield return new WaitForSeconds(0.01f);
		
		
	}
	// Update is called once per frame
	void Update () {
		if(startplay&&!source.isPlaying){
			Destroy(gameObject);
			main.GetComponent<AudioPlay>().coutPlays--;
		}
	}
}
