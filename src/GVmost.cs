/*
 * While an object named Sphere is inside this trigger, goup and godown are named Cube, which the
 * direction triggers read as a blocker.
 */
using UnityEngine;

public class GVmost : MonoBehaviour {
	
	public GameObject goup;
	public GameObject godown;
	public GameObject collname;
	
	private void Start () {
	
	}
	void OnTriggerEnter (Collider coll) {
	if(coll.gameObject.name=="Sphere"){
	goup.name = "Cube";
	godown.name = "Cube";
		}
	}
	void OnTriggerExit (Collider coll) {
	if(coll.gameObject.name=="Sphere"){
	goup.name = "goup";
	godown.name = "godown"; 
		}
	}
}
