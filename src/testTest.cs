using UnityEngine;

/// <summary>
/// Has no behaviour; only holds a reference in s.
/// </summary>
public class testTest : MonoBehaviour {
	public GameObject s;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
