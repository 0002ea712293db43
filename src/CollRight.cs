using UnityEngine;

/// <summary>
/// Right side sensor with the same rule as CollLeft: go is false while "Cube" or "kamen" overlaps
/// it.
/// </summary>
public class CollRight : MonoBehaviour {
	public bool go;
	
	// Use this for initialization
	void Start () {
		
		go=true;
		gameObject.renderer.enabled=false;
	}
	
	void OnTriggerEnter(Collider coll) {
		if(coll.name=="Cube"||coll.name=="kamen"){
			go=false;
			
		}
		
	}
	void OnTriggerExit(Collider coll) {
		if(coll.name=="Cube"||coll.name=="kamen"){
			go=true;
			
		}
		
	}
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
