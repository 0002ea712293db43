/*
 * When an object named kamen or Sphere2 enters this trigger, a level change starts. On water
 * levels it stores a flag in PlayerPrefs under the scene name plus num. It raises and fades in the
 * object named proigral. One second later it loads the level named in Global.lvl.
 */
using UnityEngine;
using System.Collections;

public class BExti : MonoBehaviour {
	public string Collname;


	void OnTriggerEnter(Collider coll) {
		
		// Keeps the name of the last collider to enter, whatever it is.
		Collname=coll.name;
		if(coll.name=="kamen"){
			Debug.Log("Go Next Level");
			StartCoroutine(Next());
			
		}
		if(coll.name=="Sphere2"){
			Debug.Log("Go Next Level");
			StartCoroutine(Next());
		}
		
	}

	IEnumerator Next(){
		if(GameObject.Find("GLOBAL").GetComponent<Global>().WaterLevel){

			PlayerPrefs.SetInt(Application.loadedLevelName+"num",1);
		}
		

		GameObject.Find("proigral").transform.position=new Vector3(GameObject.Find("proigral").transform.position.x,12,GameObject.Find("proigral").transform.position.z);
		iTween.ColorTo(GameObject.Find("proigral"),iTween.Hash("a",1,"time",1));


		yield return new WaitForSeconds(1);
		Application.LoadLevel(GameObject.Find("GLOBAL").GetComponent<Global>().lvl);

		
	}
	// Update is called once per frame
	void Update () {
		
		
		
	}

}
