using UnityEngine;

/// <summary>
/// Side sensor: go is false while an object named "Cube" or "kamen" is inside the trigger.
/// </summary>
public class CollLeft : MonoBehaviour {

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
			// Any exit of a matching object clears the flag, even if another one is still inside.
			go=true;
			
		}
		
	}
	
	

void Update () {
	
	
	
}
}
