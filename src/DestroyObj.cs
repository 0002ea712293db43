/*
 * Opens and closes a popup: a click runs WinClose, which shrinks obj, destroys it and clears win
 * on the HintButton named by glob, while WinShow spawns IconShop and fades its children in.
 */
using UnityEngine;
using System.Collections;

public class DestroyObj : MonoBehaviour {
	public GameObject obj;
	public string glob;
	void OnMouseDown(){
		StartCoroutine(WinClose());
	}
	public IEnumerator WinClose(){
		iTween.ScaleTo(obj, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", .2f, "easetype", iTween.EaseType.easeOutQuad));
		// Waiting 0.25 s lets the 0.2 s shrink finish before obj is destroyed.
		yield return new WaitForSeconds(.25f);
		Destroy (obj);
		if(GameObject.Find(glob)!= null){
			GameObject.Find(glob).GetComponent<HintButton>().win = false;
		}
	}
	
	public IEnumerator WinShow(){
		yield return new WaitForSeconds(.2f);
	  GameObject WIN = Instantiate(Resources.Load ("prefabs/IconShop"), new Vector3(500,50,500), Quaternion.Euler(0,0,0)) as GameObject;
	  foreach ( Transform child in  WIN.transform){
		// Back_day stops at half alpha so it stays see-through.
		if(child.name != "Back_day"){
		    iTween.ColorTo(child.gameObject,iTween.Hash("a", 1f, "time", .7f));
			}else{
				iTween.ColorTo(child.gameObject,iTween.Hash("a", 0.5f, "time", .7f));
				}
	  }
 	  WIN.name = "IconShop";
	  iTween.ScaleTo(WIN, iTween.Hash("x", 1, "y", 1, "z", 1, "time", .5f, "easetype", iTween.EaseType.easeOutQuad));
	  
	}
}
