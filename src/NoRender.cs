/*
 * Hides this object at start by disabling only its renderer.
 */
using UnityEngine;

public class NoRender : MonoBehaviour {
	void Start () {
		gameObject.renderer.enabled = false;
	}
	
	void Update () {
		
	}
}
