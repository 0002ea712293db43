/*
 * Loads scene lvl on any touch or when the left mouse button is released.
 */
using UnityEngine;

public class Tutorials : MonoBehaviour {
	public string lvl;
	
	void Start () {
		
	}
	
	void Update () {
		if(Input.touchCount > 0){Application.LoadLevel(lvl);}
		if(Input.GetMouseButtonUp(0)){Application.LoadLevel(lvl);}
	}
}
