/*
 * Slides a pop-up window to pos after a stored delay, fills its labels from the XML node list and
 * slides it back to its starting spot on click. Each close adds one second to WinTimeSecond, so
 * the next opening waits one second longer than the last.
 */
using UnityEngine;
using System.Collections;

public class Windows : MonoBehaviour {
	public bool PlayInStart;
	public Vector3 pos;
	public Vector3 pos2;
	public GameObject[] texts;
	public int[] numbernod;
	public Font font;
	// Use this for initialization
	void Start () {
		gameObject.name = "windows";
		font = (Font)Resources.Load("Font/ARIBLK");
		// pos2 keeps the starting spot that closewin returns the window to.
		pos2 = transform.position;
		StartCoroutine(gettext());
		StartCoroutine(Win());
	}
	public IEnumerator Win() {
		yield return new WaitForSeconds(PlayerPrefs.GetInt("WinTimeSecond"));
		if(PlayInStart){
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(pos.x,pos.y,pos.z), "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutQuint));
		}
	}
	void WinInter() {
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(pos.x,pos.y,pos.z), "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutQuint));
	}
	/// <summary>
	/// texts is indexed in step with numbernod, so it needs at least as many entries or the loop
	/// runs past its end.
	/// </summary>
	public IEnumerator gettext() {
		yield return new WaitForSeconds(0.3f);
		for(int i=0 ; i <= numbernod.Length-1; i++){
			texts[i].GetComponent<TextMesh>().font = font;
			texts[i].GetComponent<TextMesh>().text = Camera.main.GetComponent<MyLoadXML>().nodeList[(numbernod[i])].InnerText;
		}
	}
	void OnMouseDown() {
		if(name=="windows"){
			closewin();
		}
	}
	void closewin(){
		// Clearing PlayInStart stops a still-waiting Win from opening the window after it was
		// closed.
		PlayInStart=false;
		PlayerPrefs.SetInt("WinTimeSecond",PlayerPrefs.GetInt("WinTimeSecond")+1);
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(pos2.x,pos2.y,pos2.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutQuint));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
