/*
 * Menu controller. On start it takes the language name from Say.ShowSay(0), ticks the matching
 * language toggle, shows the matching title (the first title otherwise) and fades the Black
 * overlay out. Its public methods are UI callbacks. They open and close windows with CanvasGroup
 * fades that share WinOpen and opening, and scale the opt buttons in or out, guarded by the show
 * state. They also switch language, toggle the sound and music preferences, clear saved
 * preferences except the language, and post feedback text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class SendMail : MonoBehaviour {
	public enum open{off, on, anim};
	public GameObject win;
	public GameObject Black;
	public bool BlackShow;
	public GameObject[] opt;
	public open show;
	private bool WinOpen;
	private GameObject opening;
	public GameObject[] lng;
	public GameObject[] titles;
	void Start(){
		bool enters = false;
		string text = Say.ShowSay(0);
		Debug.Log(text);
		for(int i = 0; i < titles.Length; i ++){
			titles[i].SetActive(false);
		}
		for(int i = 0; i < lng.Length; i ++){
			
			// lng and titles are paired by index, so titles needs at least as many entries as lng.
			if(lng[i].name == text){
				lng[i].GetComponent<Toggle>().isOn = true;
				titles[i].SetActive(true);
				enters = true;
			}
		}
		if(!enters)titles[0].SetActive(true);

		StartCoroutine(BlackHide());
	}	
	public void DisabledButton(GameObject obj){
		obj.GetComponent<Button>().interactable = false;
		// The window closed is the field win, not the one holding obj.
		Close(win);
	}
	public void Close(GameObject win){
			StartCoroutine(closeWin(win));
	}	
	public void ChangeLanguage(string language){
		PlayerPrefs.SetString("language",language);	
		// Every text component reloads at once in the new language, TextLoad from the reread list.
		foreach(MyLoadXML xml in FindObjectsOfType(typeof(MyLoadXML))){xml.Start();}
		foreach(TextLoad Obj in FindObjectsOfType(typeof(TextLoad))){Obj.SendMessage("loadtext");}
		foreach(LoadText sprt in FindObjectsOfType(typeof(LoadText))){sprt.ShowText();}
		string text = PlayerPrefs.GetString("language");
		for(int i = 0; i < titles.Length; i ++){
			titles[i].SetActive(false);
		}for(int i = 0; i < titles.Length; i ++){
			
			if(titles[i].name == language){
				titles[i].SetActive(true);
			}}
		
	}
	public void Exit(){
		Application.Quit();
	}
	public void Open(GameObject win){	
		Debug.Log("Open "+win);
		StartCoroutine(OpenWin(win));
	}
	/// <summary>
	/// When on, this hides the buttons. When off, it scales each button to full size 0.035 s apart.
	/// While anim, calls do nothing, so clicks during an animation are ignored.
	/// </summary>
	public IEnumerator ShowOpt(){
		switch(show){
		case open.on:
			StartCoroutine(HideOpt());
			break;
		case open.off:show = open.anim;
			for(int i = 0; i < opt.Length; i ++){
				iTween.ScaleTo(opt[i],iTween.Hash("scale", new Vector3(1,1,1), "time",0.4f));
				yield return new WaitForSeconds(0.035f);
			}show = open.on;
			break;	
		case open.anim:break;
		}
		
	}
	public IEnumerator HideOpt(){
		if(show == open.on){
			show = open.anim;
			yield return new WaitForSeconds(0.1f);
			// Buttons shrink in reverse order after a 0.1 s pause.
			for(int i = opt.Length - 1; i >= 0; i --){
				iTween.ScaleTo(opt[i],iTween.Hash("scale", new Vector3(0,0,0), "time",0.4f));
				yield return new WaitForSeconds(0.035f);
				
			}
			show = open.off;
		}
	}
	IEnumerator closeWin(GameObject win){
		// Clearing WinOpen stops a running fade-in; a later Open sets it again and ends this
		// fade-out early; the window is deactivated unless it is the one opened again.
		WinOpen = false;
		CanvasGroup group = win.GetComponent<CanvasGroup>();
		while(group.alpha>0.02f){
			// Each frame keeps 1 - deltaTime*5 of the alpha. At 60 fps that is about 0.917, so
			// going from 1 to under 0.02 takes about 45 frames, roughly 0.75 s.
			group.alpha = Mathf.Lerp(group.alpha, 0, Time.deltaTime*5);
			if(WinOpen)break;
			yield return new WaitForEndOfFrame();
		}
		if(!WinOpen || opening != win)win.SetActive(false);
	}
	IEnumerator BlackHide(){
		CanvasGroup group = Black.GetComponent<CanvasGroup>();
		BlackShow = true;
		
		while(group.alpha>0.02f){
			group.alpha = Mathf.Lerp(group.alpha, 0, Time.deltaTime*1.8f);
			yield return new WaitForEndOfFrame();
			// The flag is checked after each yield; if BlackShow is cleared elsewhere, the loop
			// stops and Black stays active.
			if(!BlackShow)break;
		}
		if(BlackShow)Black.SetActive(false);
		
	}
	IEnumerator OpenWin(GameObject win){
		WinOpen = true;
		opening = win;
		Debug.Log("Open "+win);
		// A missing CanvasGroup is added, so any window can fade.
		if(win.GetComponent<CanvasGroup>()==null)win.AddComponent<CanvasGroup>();
		CanvasGroup group = win.GetComponent<CanvasGroup>();
		group.alpha = 0;
		win.SetActive(true);
		while(group.alpha<1){
			group.alpha = Mathf.Lerp(group.alpha, 1, Time.deltaTime*5);
			// closeWin clears WinOpen, which ends this fade-in wherever it stands.
			if(!WinOpen)break;
			yield return new WaitForEndOfFrame();
		}
		
	}
	public void SoundCheck(){
		// Sound goes 0 or 2 → 1 and 1 → 2; other scripts read 1 as mute and 2 as full volume.
		int pref = PlayerPrefs.GetInt("Sound");
		switch(pref){
		case 0: PlayerPrefs.SetInt ("Sound",1); Debug.Log ("Disable sound");break;
		case 1:PlayerPrefs.SetInt ("Sound",2); Debug.Log ("Enabled sound");break;
		case 2:Debug.Log ("Disable sound");PlayerPrefs.SetInt ("Sound",1);break;
		}
	}
	public void MusicCheck(){
		// Music goes 0 or 1 → 2 and 2 → 1, then every MusicPlay rechecks its volume.
		int pref = PlayerPrefs.GetInt("Music");
		switch(pref){
		case 0: PlayerPrefs.SetInt ("Music",2); Debug.Log ("Enabled music");break;
		case 1:PlayerPrefs.SetInt ("Music",2); Debug.Log ("Enabled music");break;
		case 2:Debug.Log ("Disable music");PlayerPrefs.SetInt ("Music",1);break;
		}
		foreach(MusicPlay Obj in FindObjectsOfType(typeof(MusicPlay))){Debug.Log("ss");Obj.checkVolume();}
	}
	public void SendMessager(GameObject text){
		StartCoroutine(send(text.GetComponent<Text>().text));
	}
	public void RemoveAll(){
		string language = PlayerPrefs.GetString("language");
		// DeleteAll wipes every key, so the language is read first and written back afterwards.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("language",language);
	}
	IEnumerator send(string txt){
		// Only text longer than 5 characters is sent, as a "message" form field. A second plain
		// request to the same address follows, and its reply is logged.
		if(txt.Length>5) {
		WWWForm sender = new WWWForm();
		sender.AddField("message",txt);
		WWW www = new WWW("feedback.example/upload/mail.php",sender);
		yield return www;
		WWW w = new WWW("feedback.example/upload/mail.php");
		yield return w;
		Debug.Log(w.text);}
	}
}
