/*
 * When Sphere2 enters this trigger, the object drops to height -10 and keeps its x.
 */
using UnityEngine;

public class CollideMost : MonoBehaviour {

	void OnTriggerEnter(Collider coll) {
	    if (coll.name == "Sphere2")
	   gameObject.transform.position= new Vector3(gameObject.transform.position.x,-10, gameObject.transform.position.y);
	}
}
