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
	

	void OnTriggerEnter(Collider other)
	{
		// Only an object named "Sphere" starts the particles.
		if(other.gameObject.name == "Sphere")
		{
			particleSystem.Play ();
		}
	}

	// Use this for initialization
	void Start () 
	{	}
	
}
