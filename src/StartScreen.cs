/*
 * Fades this object's alpha to zero over one second through iTween.
 */
using UnityEngine;

public class StartScreen : MonoBehaviour {
	void Start () {
		iTween.ColorTo(gameObject, iTween.Hash("a", 0f, "time", 1f));
	}
		
	void Update () {		
	}
}
