/*
 * Turns off this object's renderer at start on levels where GLOBAL has WaterLevel set.
 */
using UnityEngine;

public class DisRender : MonoBehaviour {
	void Start () {
		if(GameObject.Find("GLOBAL").GetComponent<Global>().WaterLevel){	renderer.enabled=false; } }
	void Update () {}
}
