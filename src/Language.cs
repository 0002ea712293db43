using UnityEngine;
using System.Collections;

public class Language : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	/// <summary>
	/// Each flag object stores a fixed Language code by its scene name: 1, 2, 3 or 4, and the
	/// language file the texts are read from. Any other name only plays the press animation and
	/// stays on this scene.
	/// </summary>
	void OnMouseDown () {
	if (PlayerPrefs.GetInt("Sound")==1){
			audio.volume=0;
		}
	if (PlayerPrefs.GetInt("Sound")==2){
			audio.volume=1;
		}	
		iTween.ScaleTo(gameObject, iTween.Hash("x",0.8f, "y", 0.8f,"z",0.8f,"time",0.3f,"easetype",iTween.EaseType.spring));
		
		if (name=="flag_amerika"){
		PlayerPrefs.SetInt ("Language",1);
		PlayerPrefs.SetString ("language","lang_en");
		StartCoroutine(Loadmain());
		}
		if (name=="flag_germany"){
		PlayerPrefs.SetInt ("Language",2);
		PlayerPrefs.SetString ("language","lang_de");
		StartCoroutine(Loadmain());
		}
		if (name=="flag_rus"){
		PlayerPrefs.SetInt ("Language",3);
		PlayerPrefs.SetString ("language","lang_ru");
		StartCoroutine(Loadmain());
		}
		if (name=="flag_fr"){
		PlayerPrefs.SetInt ("Language",4);
		PlayerPrefs.SetString ("language","lang_fr");
		StartCoroutine(Loadmain());
		}
	}
	/// <summary>
	/// The 0.4 s wait lets the 0.3 s press scale finish before "mainmenu" reloads and discards this
	/// object.
	/// </summary>
	IEnumerator Loadmain()
	{
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel ("mainmenu");

	}
	void OnMouseUp(){
		iTween.ScaleTo(gameObject, iTween.Hash("x",1f, "y", 1f,"z",1f,"time",0.3f,"easetype",iTween.EaseType.spring));
	}
}
