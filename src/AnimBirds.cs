using UnityEngine;

/// <summary>
/// Component with no behaviour; Start is empty.
/// </summary>
public class AnimBirds : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

}
