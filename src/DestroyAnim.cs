/*
 * On any trigger entry, iTween fades the anim object's alpha to zero over one second.
 */
using UnityEngine;

public class DestroyAnim : MonoBehaviour {
	public GameObject anim;
	void OnTriggerEnter(){
		iTween.ColorTo(anim,iTween.Hash("a",0,"time",1));
	}
}
