using UnityEngine;

public class Particle_play : MonoBehaviour {

	private Vector3 currentPosition;
	public GameObject share;
	public GameObject coll;
	public string one;
	public string two;
	public string three;
	int countobject = 0;
	float obj = 0;		
	

	void OnTriggerEnter(Collider share)
	{
		// Only an object named "Sphere" starts the particles; the parameter hides the share field.
		if(share.gameObject.name == "Sphere")
		{
			particleSystem.Play ();
		}
	}

	// Use this for initialization
	void Start () 
	{	}
	
}
