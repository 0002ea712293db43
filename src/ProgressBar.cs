/*
 * Scales this bar and center along x to the share of Global.ochki out of maxochki, capped at 1;
 * for example, 30 of 60 tweens both to 0.5 over 1 s. full and now are read once in Start, and
 * progress refreshes now.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour {
	private float width=0;
	private float full = 0;
	private float now = 0;
	private float procent = 0;
	public GameObject center;
	// Use this for initialization
	void Start () {
		full = GameObject.Find("GLOBAL").GetComponent<Global>().maxochki;
		now = GameObject.Find("GLOBAL").GetComponent<Global>().ochki;
	}
	void progress(){
		if(full >= now){
			now = GameObject.Find("GLOBAL").GetComponent<Global>().ochki;
			procent = now * 100 / full;
			if((procent/100) < 1){
			    iTween.ScaleTo(gameObject, iTween.Hash("x", procent/100, "time", 1));
			    iTween.ScaleTo(center, iTween.Hash("x", procent/100, "time", 1));
			}else{
				iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "time", 1));
			    iTween.ScaleTo(center, iTween.Hash("x", 1, "time", 1));
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
