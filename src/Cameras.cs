/*
 * Places the main camera at (0, 25, 0) once at start.
 */
using UnityEngine;

public class Cameras : MonoBehaviour {

	void Start () {
		Camera.main.transform.position=new Vector3(0,25,0);
	}
	void Update () {
	
	}
}
