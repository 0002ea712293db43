/*
 * Stores the world-space point for the screen's top-right corner in cam when the component starts.
 */
using UnityEngine;

public class Align : MonoBehaviour {
	public enum Aligns {LeftCenter,LeftButtom,LeftTop,RightCenter,RightButtom,RightTop}
	public Aligns set;
	public Vector3 cam;
	void Start () {
		cam = Camera.main.ScreenToWorldPoint(new Vector3 (Screen.width,Screen.height,0));
	}



	void Update () {
				

	
	}
}
