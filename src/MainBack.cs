/*
 * Handles a press on its object. On the "mainmenu" scene it shrinks the option buttons back and
 * moves "but_op" to the origin. On any scene that has a "GLOBAL" object it closes an open
 * "win_lvl" window. It shares state with MapGlobal: the anim flag blocks a second close while one
 * is running, and CloseWin clears both anim and win once the window is gone. MainOptions writes
 * up, down and gobutton here and reads over to decide whether a release should act.
 */
using UnityEngine;
using System.Collections;

public class MainBack : MonoBehaviour {
	public bool over;//проверяем на то наведён ли курсор на обьект
	public GameObject up;
	public GameObject down;
		public bool gobutton;
	public GameObject global;
	public GameObject winlvl;
	void Start () {
		// The lookup runs once in Start. On scenes without an object named "GLOBAL" the field
		// stays null and the window-closing branch in OnMouseDown is skipped.
		global=GameObject.Find("GLOBAL");
		gobutton = false;
		
	}

	void OnMouseOver () {
	
	}
	void OnMouseDown(){
		if (Application.loadedLevelName=="mainmenu"){
			// The target scale comes from the x scale of "but_op", so the buttons shrink to 80% of
			// it. For example, a scale of 1.25 gives 1.0.
			float coefscale=GameObject.Find("but_op").transform.localScale.x;
			GameObject.Find("but_op").transform.position = new Vector3(0,0,0);
			iTween.ScaleTo(GameObject.Find("but_musicOn"), iTween.Hash("x",coefscale*0.8f, "y",coefscale*0.8f,"z",coefscale*0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(GameObject.Find("but_musicOff"), iTween.Hash("x",coefscale*0.8f, "y",coefscale*0.8f,"z",coefscale*0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(GameObject.Find("but_soundOn"), iTween.Hash("x",coefscale*0.8f, "y",coefscale*0.8f,"z",coefscale*0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(GameObject.Find("but_soundOff"), iTween.Hash("x",coefscale*0.8f, "y",coefscale*0.8f,"z",coefscale*0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(GameObject.Find("but_profil"), iTween.Hash("x",coefscale*0.8f, "y",coefscale*0.8f,"z",coefscale*0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(GameObject.Find("c"), iTween.Hash("x",coefscale*0.8f, "y",coefscale*0.8f,"z",coefscale*0.8f,"time",0.4f,"easetype",iTween.EaseType.spring));
			GameObject.Find("op").GetComponent<MainMenuButton>().click=0;
		}
			// While anim is true a close is already running, so repeated presses do nothing until
			// CloseWin resets the flag.
			if (global!=null && global.GetComponent<MapGlobal>().anim==false){
		
		if (GameObject.Find("win_lvl")!=null){
		GameObject win = GameObject.Find("win_lvl");
		global.GetComponent<MapGlobal>().anim=true;
		StartCoroutine(CloseWin(win));}
		}
		
	}
	
	/// <summary>
	/// Lowers the window by 2 units, shrinks it to half size over 0.5 s and fades each direct child
	/// to alpha 0 over 0.3 s. After 0.5 s, matching the scale time, it destroys the window and
	/// clears MapGlobal's anim and win flags.
	/// </summary>
	public IEnumerator CloseWin(GameObject WIN){
	WIN.transform.position = new Vector3(WIN.transform.position.x,WIN.transform.position.y-2,WIN.transform.position.z);
	iTween.ScaleTo(WIN, iTween.Hash("x",0.5f, "y",0.5f,"z",0.5f,"time",0.5f,"easetype",iTween.EaseType.linear));
	foreach (Transform child in WIN.transform){
			iTween.ColorTo(child.gameObject, iTween.Hash("a",0,"time",0.3f));
		}
		yield return new WaitForSeconds(0.5f);
		Destroy(WIN);
		GameObject.Find("GLOBAL").GetComponent<MapGlobal>().anim=false;
		GameObject.Find ("GLOBAL").GetComponent<MapGlobal>().win=false;
	}
}
