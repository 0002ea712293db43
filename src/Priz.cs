using UnityEngine;

/// <summary>
/// Holds a single editor-set value for other scripts to read.
/// </summary>
public class Priz : MonoBehaviour {


	/// <summary>
	/// Serialized by Unity because it is public.
	/// </summary>
	public float procent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
