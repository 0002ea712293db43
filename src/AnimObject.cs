using UnityEngine;

public class AnimObject : MonoBehaviour {
	public GameObject obj;
	// Use this for initialization
	void Start () {
		// Moves obj once along the iTween path named "1" over ten seconds at constant speed; the
		// path must exist in the scene.
		iTween.MoveTo (
			obj, iTween.Hash (
			"path", iTweenPath.GetPath("1"),
				"time", 10f,
				"easetype", iTween.EaseType.linear
			));
		
	}
	void OnDrawGizmos() {

		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
