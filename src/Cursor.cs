/*
 * Replaces the system cursor with this object. It and its camera survive scene loads, and each
 * frame it follows the mouse's world point one unit below the camera. The arrow flag decides
 * whether a left click hides it.
 */
using UnityEngine;

public class Cursor : MonoBehaviour {
	public Vector3 cam;
	public GameObject camera;
	public bool main;
	public bool arrow;
	// Use this for initialization
	void Awake () {
		Screen.showCursor=false;
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad (camera);
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			if(arrow){
				gameObject.SetActive(false);
				}else{gameObject.SetActive(true);}
		}
		cam = camera.camera.ScreenToWorldPoint (Input.mousePosition);
		gameObject.transform.position=new Vector3(cam.x,camera.camera.transform.position.y-1, cam.z);

	}
}
