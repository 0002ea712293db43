using UnityEngine;

/// <summary>
/// Side sensor: go is false while an object named "Cube" or "kamen" is inside the trigger.
/// </summary>
public class CollLeft : MonoBehaviour {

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
	
	

void Update () {
	
	
	
}
}
