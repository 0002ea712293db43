/*
 * A clickable movement marker. When Global.WaterLevel is off and noGo is false, a click sends pers
 * and share_shot to this marker's x/z, sets pers's animation row from step, and moves the four
 * neighbour markers and Sphere around it. Each click also starts a repeating OutArrow check.
 * Trigger callbacks sink the marker when Sphere2 arrives, and lower or raise it as blocking
 * objects enter or leave. Start renames pointgroup and, after half a second, replaces share_shot
 * with the scene's Sphere_shot.
 */
using UnityEngine;
using System.Collections;

public class Point : MonoBehaviour {
	Vector3 currentPosition;
	public GameObject right;
	public GameObject left;
	public GameObject up;
	public GameObject down;
	public GameObject Sphere;
	public GameObject pointgroup;
	public GameObject share_shot;
	public GameObject pers;
	public bool noGo;
	public int step;
	
	 void Start() {
		pointgroup.name = "exit";
		StartCoroutine("Shot", 0.5f);
	}
	IEnumerator Shot()
	{
		yield return new WaitForSeconds(0.5f);
		share_shot = GameObject.Find("Sphere_shot");
	}

	

	void OnMouseDown(){
		if(!GameObject.Find("GLOBAL").GetComponent<Global>().WaterLevel){
		if (GameObject.Find("windows") != null)
						GameObject.Find("windows").GetComponent<Windows>().SendMessage("closewin", 0f);
		// GoTo.go is set before the noGo test, so it is set even on markers that refuse the move.
		GameObject.Find ("pers").GetComponent<GoTo>().go = true;
		if (noGo == false) {
			StartCoroutine(OutGoDown());
			// The move and the neighbour placement happen only while Global.countobject is 0;
			// otherwise only the OutGoDown loop is started.
			if(GameObject.Find ("GLOBAL").GetComponent<Global>().countobject == 0){
				Destroy(GameObject.Find ("EnterArrow"));
				if(GameObject.Find("OutArrow")!=null)GameObject.Find("OutArrow").transform.position = new Vector3(0,0,0);
				iTween.MoveTo(share_shot,iTween.Hash("position", new Vector3(gameObject.transform.position.x,4,gameObject.transform.position.z), "time",0.1f, "easetype", iTween.EaseType.easeOutExpo));
				// With time 0, pers is placed at once at height 8, while share_shot eases to
				// height 4 over 0.1 s.
				iTween.MoveTo(pers,iTween.Hash("position", new Vector3(gameObject.transform.position.x,8,gameObject.transform.position.z), "time",0f, "easetype", iTween.EaseType.easeOutExpo));
				// step maps 1→2, 2→1, 3→3 and 4→0; any other value leaves the row unchanged.
				if(step == 1)pers.GetComponent<AnimatedTextureUV>().rowNumber = 2;
				if(step == 2)pers.GetComponent<AnimatedTextureUV>().rowNumber = 1;
				if(step == 3)pers.GetComponent<AnimatedTextureUV>().rowNumber = 3;
				if(step == 4)pers.GetComponent<AnimatedTextureUV>().rowNumber = 0;
				
				// Neighbours sit 2.56 units away along x and z at height 2; a marker at (5,0,3)
				// puts right at (7.56,2,3) and up at (5,2,5.56).
				right.transform.localPosition = new Vector3(gameObject.transform.position.x+2.56f,2,gameObject.transform.position.z);
				left.transform.localPosition = new Vector3(gameObject.transform.position.x-2.56f,2,gameObject.transform.position.z);
				down.transform.localPosition = new Vector3(gameObject.transform.position.x,2,gameObject.transform.position.z-2.56f);
				up.transform.localPosition = new Vector3(gameObject.transform.position.x,2,gameObject.transform.position.z+2.56f);
				Sphere.transform.localPosition = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
				
			}
		}}
	}
	
	
	/// <summary>
	/// After 3 s, if no menu is open and Center reports no fail, OutArrow drops to y -1. It then
	/// waits 3 s more and restarts itself, so it repeats every 6 s until the menu flag is true.
	/// </summary>
	public IEnumerator OutGoDown(){
		yield return new WaitForSeconds(3);
		if(!GameObject.Find ("interfeis").GetComponent<interfeis>().menu){
			if(!GameObject.Find("Sphere2").GetComponent<Center>().fail){
				if(GameObject.Find("OutArrow")!= null)GameObject.Find("OutArrow").transform.position = new Vector3(0,-1,0);}
			yield return new WaitForSeconds(3);
			StartCoroutine (OutGoDown());
			
		}
	}	
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.name == "Sphere2")
		{
			// Sinks the point to y=-10.
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, -10, gameObject.transform.position.z);
			// The collider is turned off 0.5 s later rather than at once.
			StartCoroutine(DisableColl());
			
		}
		// A blocking object shrinks the collider depth to 1 and lowers the marker to y -1.2.
		if(coll.name == "kamen" || coll.name == "Cube" ||  coll.name == "inright" || coll.name == "inleft" || coll.name == "inup" || coll.name == "indown"){
			gameObject.GetComponent<BoxCollider>().size = new Vector3(1.58f, 1.58f, 1);
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -1.2f, gameObject.transform.localPosition.z);
		}
	}
	public IEnumerator DisableColl()	{
		yield return new WaitForSeconds(0.5f);
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	void OnTriggerExit(Collider ozer)
	{
		if(ozer.name == "kamen" || ozer.name == "Cube")
		{
		// Both tweens start together: a 0.3 s linear move to z 1.5 and a 0.2 s relative move of -3
		// in z. The collider depth is then restored to 4.76.
		iTween.MoveTo(gameObject,iTween.Hash("position", new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, 1.5f), "time",0.3, "easetype", iTween.EaseType.linear));					
		iTween.MoveBy(gameObject,iTween.Hash("z", -3.0f, "time", 0.2f));
		gameObject.GetComponent<BoxCollider>().size = new Vector3(1.58f, 1.58f, 4.76f);
		}
	}
	
	
}
