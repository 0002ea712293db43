/*
 * Gives press feedback for a main-menu button. On press it sets the volume from the saved Sound
 * value (1 mutes, 2 is full, other values leave it as it is), shrinks to 80% of the scale recorded
 * in Start, plays its sound and swaps its renderer for the one on "down". Releasing the object
 * named "play" loads the "map" scene.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {

	public GameObject down;
	public GameObject Inteface;
	public Vector3 myScale;
	public int click;
	static InternetReachabilityVerifier internetReachabilityVerifier;
	void Awake()
	{
		// The field is static, so every instance shares it, and each Awake overwrites it with the
		// same lookup.
		internetReachabilityVerifier = (InternetReachabilityVerifier)FindObjectOfType(typeof(InternetReachabilityVerifier));
	}
	void Start () {
		myScale = gameObject.transform.localScale;
		if(GameObject.Find("Music") != null)
		{
			Destroy(GameObject.Find("Music"));
		}
		if (PlayerPrefs.GetInt("Sound")==1){
			audio.volume=0;
		}
		if (PlayerPrefs.GetInt("Sound")==2){
			audio.volume=1;
		}	

	}
	
	void OnMouseOver () {
	}
	void OnMouseDown(){
		if (PlayerPrefs.GetInt("Sound")==1){
			audio.volume=0;
		}
		if (PlayerPrefs.GetInt("Sound")==2){
			audio.volume=1;
		}	
		// All three axes use the recorded x scale. For example, an x scale of 1.5 shrinks to 1.2
		// on every axis.
		iTween.ScaleTo(gameObject, iTween.Hash("x",myScale.x*0.8f, "y", myScale.x*0.8f,"z",myScale.x*0.8f,"time",0.3f,"easetype",iTween.EaseType.spring));
		audio.Play();
		gameObject.renderer.enabled=false;
		down.renderer.enabled=true;
	}
	void OnMouseUp(){
		if (name=="play")
		{
			Application.LoadLevel("map");
		}
		}
		void Update () {
	}
	}
