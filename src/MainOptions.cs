/*
 * Runs the option buttons on the main menu, where each instance is paired with a partner through
 * the on and off names. On press it shrinks itself and its partner, plays its sound, swaps to its
 * down object and registers itself with the MainBack on "Back". On release it restores its look
 * and, unless MainBack.over is true, moves itself out to y -10 and brings the partner in at y -4.
 * It then runs the action picked by its own name: saving and applying the sound or music setting,
 * opening or closing the profile reset prompt, opening the language menu, or wiping saved data.
 * The depth of the Back box collider goes to 4 while the prompt is open and back to 0.1 when it is
 * closed.
 */
using UnityEngine;
using System.Collections;

public class MainOptions : MonoBehaviour {
	public GameObject down;
	public GameObject sel;
	/// <summary>
	/// Holds the object names of the two halves of a toggle. The object named on hands over to the
	/// one named off and the other way round, while a name matching neither skips the swap and only
	/// runs its named action.
	/// </summary>
	public string on;
	public string off;
	public Material[] language;
	// Use this for initialization
	void Start () {
	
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
		iTween.ScaleTo(gameObject, iTween.Hash("x",0.8f, "y", 0.8f,"z",0.8f,"time",0.3f,"easetype",iTween.EaseType.spring));
		
			// The partner is shrunk at press time as well, so it starts at the pressed size when
			// it springs back to full scale on release.
			if (name==on){
			iTween.ScaleTo(GameObject.Find(off), iTween.Hash("x",0.8f, "y",0.8f,"z",0.8f,"time",0.3f,"easetype",iTween.EaseType.spring));
			}
			if (name==off){
			iTween.ScaleTo(GameObject.Find(on), iTween.Hash("x",0.8f, "y",0.8f,"z",0.8f,"time",0.3f,"easetype",iTween.EaseType.spring));
			}
		
		audio.Play();
		// Passes this button and its down object to MainBack and sets gobutton there, which tells
		// MainBack that an option button is being pressed.
		GameObject.Find("Back").GetComponent<MainBack>().up=gameObject;
		GameObject.Find ("Back").GetComponent<MainBack>().down=down;
		GameObject.Find ("Back").GetComponent<MainBack>().gobutton=true;
		gameObject.renderer.enabled=false;
		down.renderer.enabled=true;
	}
	void OnMouseUp(){
		if (PlayerPrefs.GetInt("Sound")==1){
			audio.volume=0;
		}
		if (PlayerPrefs.GetInt("Sound")==2){
			audio.volume=1;
		}	
		iTween.ScaleTo(gameObject, iTween.Hash("x",1f, "y",1f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.spring));
		// The normal look is restored on every release, even when the over check below skips the
		// action.
		gameObject.renderer.enabled=true;
		down.renderer.enabled=false;
		// When MainBack.over is true the release only resets the look, with no swap and no setting
		// change.
		if (GameObject.Find("Back").GetComponent<MainBack>().over==false){
			if (name==on){
				
			// y -10 moves this button out of place, and the partner comes to y -4 and springs back
			// to full scale, so the two halves trade places.
			gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x,-10,gameObject.transform.localPosition.z);
			GameObject.Find(off).transform.localPosition = new Vector3 (GameObject.Find(off).transform.localPosition.x,-4,GameObject.Find(off).transform.localPosition.z);
			iTween.ScaleTo(GameObject.Find(off), iTween.Hash("x",1f, "y",1f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.spring));
			}
			if (name==off){
				
			gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x,-10,gameObject.transform.localPosition.z);
			GameObject.Find(on).transform.localPosition = new Vector3 (GameObject.Find(on).transform.localPosition.x,-4,GameObject.Find(on).transform.localPosition.z);
			iTween.ScaleTo(GameObject.Find(on), iTween.Hash("x",1f, "y",1f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.spring));
			}
			
			// A saved Sound of 1 means muted and 2 means full volume. Language, MainMenuButton and
			// this class read the same codes on every press, so the change applies to later clicks
			// too.
			if (name=="but_soundOff"){
			PlayerPrefs.SetInt ("Sound",1);
				gameObject.audio.volume=0;
			}
			if (name=="but_soundOn"){
			PlayerPrefs.SetInt ("Sound",2);
				gameObject.audio.volume=1;
			}
			if (name=="but_musicOff"){
			PlayerPrefs.SetInt ("Music",1);
				// "MainMenuMusic" is looked up with no null check, so it must be in the scene,
				// while "MapMenuMusic" is changed only if it exists.
				GameObject.Find("MainMenuMusic").audio.volume=0;
				if(GameObject.Find("MapMenuMusic")!=null){
				GameObject.Find("MapMenuMusic").audio.volume=0;
				}
			}
			if (name=="but_musicOn"){
			PlayerPrefs.SetInt ("Music",2);
				GameObject.Find("MainMenuMusic").audio.volume=1;
				if(GameObject.Find("MapMenuMusic")!=null){
				GameObject.Find("MapMenuMusic").audio.volume=1;
				}
			}
			// Opening the reset prompt shows the "remove", "yes" and "no" texts, deepens the Back
			// collider to 4 and raises the "proigral" overlay to y 4 with a fade to alpha 0.9. It
			// then brings "but_yes" and "but_no" to y 5 at full scale and shrinks the option
			// buttons to a fixed 0.8.
			if(name=="but_profil"){
				GameObject.Find("remove").renderer.enabled=true;
				GameObject.Find("yes").renderer.enabled=true;
				GameObject.Find("no").renderer.enabled=true;
				GameObject.Find("Back").GetComponent<BoxCollider>().size = new Vector3(GameObject.Find("Back").GetComponent<BoxCollider>().size.x,GameObject.Find("Back").GetComponent<BoxCollider>().size.y,4);
				GameObject.Find("proigral").transform.localPosition = new Vector3 (GameObject.Find("proigral").transform.position.x,4,GameObject.Find("proigral").transform.position.z);
				iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a",0.9, "time", 0.2));
				GameObject.Find("but_yes").transform.localPosition = new Vector3 (GameObject.Find("but_yes").transform.position.x,5,GameObject.Find("but_yes").transform.position.z);
				GameObject.Find("but_no").transform.localPosition = new Vector3 (GameObject.Find("but_no").transform.position.x,5,GameObject.Find("but_no").transform.position.z);
				iTween.ScaleTo(GameObject.Find("but_yes"), iTween.Hash("x",1f, "y",1f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(GameObject.Find("but_no"), iTween.Hash("x",1f, "y",1f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.spring));
				// Only y and z are set to 0 here and x is kept, whereas MainBack moves "but_op" to
				// the origin.
				GameObject.Find("but_op").transform.position = new Vector3(GameObject.Find("but_op").transform.position.x,0,0);
				iTween.ScaleTo(GameObject.Find("but_musicOn"), iTween.Hash("x",0.8f, "y", 0.8f,"z",0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(GameObject.Find("but_musicOff"), iTween.Hash("x",0.8f, "y", 0.8f,"z",0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(GameObject.Find("but_soundOn"), iTween.Hash("x",0.8f, "y", 0.8f,"z",0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(GameObject.Find("but_soundOff"), iTween.Hash("x",0.8f, "y", 0.8f,"z",0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(GameObject.Find("but_profil"), iTween.Hash("x",0.8f, "y", 0.8f,"z",0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(GameObject.Find("c"), iTween.Hash("x",0.8f, "y", 0.8f,"z",0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
				GameObject.Find("op").GetComponent<MainMenuButton>().click=0;
				}
			if (name=="but_language")
			{
				
				// A new copy of the prefab is made on every release of this button.
				Instantiate(Resources.Load ("prefabs/LanguageMenu"));
			}
			// Confirming hides the prompt texts, sets the collider depth back to 0.1, keeps only
			// the language keys, parks the overlay at y 10 with alpha 0, and squashes the two
			// prompt buttons to 0.8 in y at y -5.
			if (name=="but_yes"){
			GameObject.Find("remove").renderer.enabled=false;
			GameObject.Find("yes").renderer.enabled=false;
			GameObject.Find("no").renderer.enabled=false;
			GameObject.Find("Back").GetComponent<BoxCollider>().size = new Vector3(GameObject.Find("Back").GetComponent<BoxCollider>().size.x,GameObject.Find("Back").GetComponent<BoxCollider>().size.y,0.1f);
				// The reset wipes every saved key, including Sound and Music, and then writes back
				// only Language and the language file. Save flushes it to disk at once instead of
				// waiting for quit.
				int i =PlayerPrefs.GetInt("Language");
				string lng =PlayerPrefs.GetString("language");
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetInt ("Language",i);
				PlayerPrefs.SetString ("language",lng);
				PlayerPrefs.Save ();
				GameObject.Find("proigral").transform.localPosition = new Vector3 (GameObject.Find("proigral").transform.position.x,10,GameObject.Find("proigral").transform.position.z);
				iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a",0, "time", 0.1f));
				iTween.ScaleTo(GameObject.Find("but_yes"), iTween.Hash("x",1f, "y",0.8f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(GameObject.Find("but_no"), iTween.Hash("x",1f, "y",0.8f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.spring));
				GameObject.Find("but_yes").transform.localPosition = new Vector3 (GameObject.Find("but_yes").transform.position.x,-5,GameObject.Find("but_yes").transform.position.z);
				GameObject.Find("but_no").transform.localPosition = new Vector3 (GameObject.Find("but_no").transform.position.x,-5,GameObject.Find("but_no").transform.position.z);
			}
			// Cancelling closes the prompt in the same way as confirming but leaves the saved data
			// as it is.
			if (name=="but_no"){
			GameObject.Find("remove").renderer.enabled=false;
			GameObject.Find("yes").renderer.enabled=false;
			GameObject.Find("no").renderer.enabled=false;
			GameObject.Find("Back").GetComponent<BoxCollider>().size = new Vector3(GameObject.Find("Back").GetComponent<BoxCollider>().size.x,GameObject.Find("Back").GetComponent<BoxCollider>().size.y,0.1f);
				GameObject.Find("proigral").transform.localPosition = new Vector3 (GameObject.Find("proigral").transform.position.x,10,GameObject.Find("proigral").transform.position.z);
				iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a",0, "time", 0.1f));
				iTween.ScaleTo(GameObject.Find("but_yes"), iTween.Hash("x",1f, "y",0.8f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(GameObject.Find("but_no"), iTween.Hash("x",1f, "y",0.8f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.spring));
			GameObject.Find("but_yes").transform.localPosition = new Vector3 (GameObject.Find("but_yes").transform.position.x,-5,GameObject.Find("but_yes").transform.position.z);
				GameObject.Find("but_no").transform.localPosition = new Vector3 (GameObject.Find("but_no").transform.position.x,-5,GameObject.Find("but_no").transform.position.z);
			}
		}
	}
	/// <summary>
	/// Fades the "proigral" overlay to alpha 0 over 1 s, then after the wait moves it to y 15. It
	/// has to be started with StartCoroutine for the wait to happen.
	/// </summary>
	public IEnumerator black(){//отрубаем затемнение
				iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a",0, "time", 1));
				yield return new WaitForSeconds(1f);  
			  GameObject.Find("proigral").transform.position = new Vector3 (GameObject.Find("proigral").transform.position.x,15,GameObject.Find("proigral").transform.position.z);
			}
	void Update () {
	
	}
}
