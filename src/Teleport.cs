/*
 * Turns this trigger into a one-way jump to PortExit for the object named Sphere2. On entry it
 * freezes movement input, shrinks pers, renames both portals to "Cube" and runs teleportGo.
 * teleportGo lifts the four direction markers and the Sphere above PortExit, waits, drops them
 * around it, restores pers there and then turns input and particle emission back on. When Sphere2
 * leaves a renamed portal, CloseNora plays a ground effect and a sound and swaps the open model
 * for the closed one. Object references come from name lookups in Start, with Sphere_shot looked
 * up half a second later.
 */
using System.Collections;
using UnityEngine;

public class Teleport : MonoBehaviour {
	
	public GameObject right;
	public GameObject left;
	public GameObject up;
	public GameObject down;
	public GameObject share;
	public GameObject share_shot;
	public GameObject pers;
	public GameObject PortExit;
	public GameObject NoraClose;
	public GameObject NoraOpen;
	public ParticleSystem PartGround;
	public bool CameraSdvig;
	public float cameraX;
	public float cameraZ;
	public int numberhint;
	
	void Start () {
		share = GameObject.Find ("Sphere");
		right = GameObject.Find("right");
		left = GameObject.Find("left");
		up = GameObject.Find("up");
		down = GameObject.Find("down");
		pers = GameObject.Find("pers");
		
		StartCoroutine("Shot", 0.3f);
	}
	
	IEnumerator Shot () {
		yield return new WaitForSeconds(0.5f);
		share_shot = GameObject.Find ("Sphere_shot");	
	}
	
	void OnTriggerEnter (Collider coll) {
		if (gameObject.name == "teleport" && coll.name == "Sphere2") {
			if(CameraSdvig) {
				// Keeps the camera's height and pans it linearly to cameraX, cameraZ over 2 s.
				iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position",new Vector3(cameraX, Camera.main.transform.position.y, cameraZ), "time", 2, "easetype", iTween.EaseType.linear));
			}
			
			// All eight go flags are cleared here and set again at the end of teleportGo, 2.3 s
			// later (waits of 0.3, 1 and 1 s).
			GameObject.Find("toup").GetComponent<Toleft>().go = false;
			GameObject.Find("todown").GetComponent<Toleft>().go = false;
			GameObject.Find("toleft").GetComponent<Toleft>().go = false;
			GameObject.Find("toright").GetComponent<Toleft>().go = false;
			
			right.GetComponent<GoRight>().go = false;
			left.GetComponent<GoLeft>().go = false;
			up.GetComponent<GoUp>().go = false;
			down.GetComponent<GoDown>().go = false;
			// Looked up again here because Shot only finds it after 0.5 s, and a trigger can
			// arrive sooner.
			share_shot = GameObject.Find ("Sphere_shot");
			GameObject.Find ("SphereShotP1").GetComponent<ParticleSystem>().enableEmission = false;	
			GameObject.Find ("Sphere_shot").GetComponent<ParticleSystem>().enableEmission = false;
			// After the renaming, the "teleport" name check above fails for both portals, so the
			// jump runs once, and OnTriggerExit's "Cube" check can pass.
			PortExit.name = "Cube";
			gameObject.name = "Cube";
			StartCoroutine(teleportGo());
			// pers shrinks to 0.2 over 1 s after a 0.2 s delay; teleportGo moves it and scales it
			// back to 1 about 1.3 s in.
			iTween.ScaleTo(pers, iTween.Hash("x", 0.2f, "y", 0.2f, "z", 0.2f, "time", 1, "delay", 0.2f, "easetype", iTween.EaseType.easeOutBack));
		}
	}
	
	void OnTriggerExit (Collider coll) {
		// Only a portal already renamed by OnTriggerEnter reacts when Sphere2 leaves.
		if (gameObject.name == "Cube" && coll.name == "Sphere2") {
			StartCoroutine(CloseNora());
		}
	}
	
	/// <summary>
	/// Adds an AudioSource on the first call and reuses it; volume follows the "Sound" pref, where 2
	/// means on and anything else is silent.
	/// </summary>
	public IEnumerator CloseNora () {
		PartGround.Play ();
		if(audio == null) gameObject.AddComponent<AudioSource>();
		audio.loop = false;
		audio.playOnAwake = false;
		audio.clip = (AudioClip)Resources.Load("Sounds/hitGround3");
		if(PlayerPrefs.GetInt("Sound") == 2) {
			audio.volume = 1;
		} else {
			audio.volume = 0;
		}
		audio.Play();
		yield return new WaitForSeconds(0.3f);
		// After 0.3 s the closed model is shown in place of the open one.
		NoraClose.renderer.enabled = true;
		NoraOpen.renderer.enabled = false;	
	}
	
	IEnumerator teleportGo () {
	// Collide is cleared before the jump; Toleft sets it when a mover's collname is "teleport".
	right.GetComponent<GoRight>().Collide = false;
	left.GetComponent<GoLeft>().Collide = false;
	up.GetComponent<GoUp>().Collide = false;
	down.GetComponent<GoDown>().Collide = false;
		
		// Each marker is placed one step (2.56) from PortExit on its own side and lifted 100 on y;
		// the matching -100 after the wait returns it to its earlier height.
		right.transform.localPosition = new Vector3(PortExit.transform.position.x + 2.56f , (right.transform.position.y + 100) , PortExit.transform.position.z);	
		left.transform.localPosition = new Vector3(PortExit.transform.position.x - 2.56f , (left.transform.position.y + 100) , PortExit.transform.position.z);	
		up.transform.localPosition = new Vector3(PortExit.transform.position.x , (up.transform.position.y + 100) , PortExit.transform.position.z + 2.56f);	
		down.transform.localPosition = new Vector3(PortExit.transform.position.x , (down.transform.position.y + 100) , PortExit.transform.position.z - 2.56f);	
		share.transform.localPosition = new Vector3(PortExit.transform.position.x , (share.transform.position.y + 100) , PortExit.transform.position.z);	
		// share_shot drops 5 now and rises 5 again after the second wait, by then over PortExit.
		share_shot.transform.localPosition = new Vector3(share_shot.transform.position.x , (share_shot.transform.position.y - 5) , share_shot.transform.position.z);	
		
		yield return new WaitForSeconds(0.3f);	
		
		share_shot.transform.localPosition = new Vector3(PortExit.transform.position.x , share_shot.transform.position.y , PortExit.transform.position.z);	
		right.transform.localPosition = new Vector3(PortExit.transform.position.x + 2.56f , (right.transform.position.y - 100) , PortExit.transform.position.z);	
		left.transform.localPosition = new Vector3(PortExit.transform.position.x - 2.56f , (left.transform.position.y - 100) , PortExit.transform.position.z);	
		up.transform.localPosition = new Vector3(PortExit.transform.position.x , (up.transform.position.y - 100) , PortExit.transform.position.z + 2.56f);	
		down.transform.localPosition = new Vector3(PortExit.transform.position.x , (down.transform.position.y - 100) , PortExit.transform.position.z - 2.56f);	
		share.transform.localPosition = new Vector3(PortExit.transform.position.x , (share.transform.position.y - 100) , PortExit.transform.position.z);	
		yield return new WaitForSeconds(1);	
		
		share_shot.transform.localPosition = new Vector3(PortExit.transform.position.x , share_shot.transform.position.y + 5 , PortExit.transform.position.z);	
		
		// A time of 0 makes the move immediate; pers lands over PortExit at height 8.
		iTween.MoveTo(pers, iTween.Hash("position",new Vector3(PortExit.transform.position.x, 8, PortExit.transform.position.z), "time", 0, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo(pers, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 1, "delay", 0.2f, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(1);
		
		GameObject.Find("toup").GetComponent<Toleft>().go = true;
		GameObject.Find("todown").GetComponent<Toleft>().go = true;
		GameObject.Find("toleft").GetComponent<Toleft>().go = true;
		GameObject.Find("toright").GetComponent<Toleft>().go = true;
		
		right.GetComponent<GoRight>().go = true;
		left.GetComponent<GoLeft>().go = true;
		up.GetComponent<GoUp>().go = true;
		down.GetComponent<GoDown>().go = true;
		
		GameObject.Find ("Sphere_shot").GetComponent<ParticleSystem>().enableEmission = true;
		GameObject.Find ("SphereShotP1").GetComponent<ParticleSystem>().enableEmission = true;
	}
}
