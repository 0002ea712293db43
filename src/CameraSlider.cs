using UnityEngine;

/// <summary>
/// Holds a flag and a counter that other scripts can set; it does nothing itself.
/// </summary>
public class CameraSlider : MonoBehaviour {
	public bool go;
	public int i = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
