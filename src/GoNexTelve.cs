/*
 * Clicking clears GLOBAL's GoNextLevel and, 0.1 seconds later, loads the scene named by its lvl
 * field.
 */
using UnityEngine;
using System.Collections;

public class GoNexTelve : MonoBehaviour {
	public string lvlname;
	
	void OnMouseDown(){
		GameObject.Find("GLOBAL").GetComponent<Global>().GoNextLevel=false;
		StartCoroutine(GoNext());
	}
	
	IEnumerator GoNext(){
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel(GameObject.Find("GLOBAL").GetComponent<Global>().lvl);
	}
}
