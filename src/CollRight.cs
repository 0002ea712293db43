using UnityEngine;

/// <summary>
/// Right side sensor with the same rule as CollLeft: go is false while "Cube" or "kamen" overlaps
/// it.
/// </summary>
public class CollRight : MonoBehaviour {
	public bool go;
	int inside;
	
	// Use this for initialization
	void Start () {
		
		go=true;
		gameObject.renderer.enabled=false;
	}
	
	void OnTriggerEnter(Collider coll) {
		if(coll.name=="Cube"||coll.name=="kamen"){
			go=false;
			inside++;
			
		}
		
	}
	void OnTriggerExit(Collider coll) {
		if(coll.name=="Cube"||coll.name=="kamen"){
			// The flag clears once no matching object is left inside; a tile renamed "Cube" while
			// inside leaves uncounted, so the count stops at 0.
			if(--inside<=0){inside=0;go=true;}
			
		}
		
	}
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
