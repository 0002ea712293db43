/*
 * Plays the ellow particle system once, on the first frame the GLOBAL object's Global component
 * reports countobject above 1; clearing onEllow stops later frames from replaying it.
 */
using UnityEngine;

public class Flower_start : MonoBehaviour {

	public ParticleSystem ellow;
	public ParticleSystem green;
	public ParticleSystem red;
	public ParticleSystem white;
	public bool onEllow = true;
	public bool onGreen = true;
	public bool onRed = true;
	public bool onWhite = true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		if(onEllow == true)
		{
			if(GameObject.Find("GLOBAL").GetComponent<Global>().countobject > 1)
			{
			ellow.Play();
			onEllow = false;
			}
		}
	}
}
