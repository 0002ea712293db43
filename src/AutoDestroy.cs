/*
 * Destroys its game object ten seconds after the component starts.
 */
using UnityEngine;
using System.Collections;

public class AutoDestroy : MonoBehaviour {
	
	void  Start (){
		
		StartCoroutine (DestroyObj());
	}

	public IEnumerator DestroyObj (){
		yield return new WaitForSeconds(10.0f);
		Destroy(gameObject);
	}
}
