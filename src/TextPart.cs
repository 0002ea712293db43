/*
 * Fades this object's alpha to zero over half a second, easing in.
 */
using UnityEngine;

public class TextPart : MonoBehaviour {
	
void Start () {
		iTween.ColorTo(gameObject, iTween.Hash("a", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
	}
	
void Update () {
	
	}
}
