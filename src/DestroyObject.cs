/*
 * On a click, destroys the active scene object named obj, if there is one.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {

	public string obj;


	void  OnMouseDown (){
		
		if(GameObject.Find(obj) != null){
			
			Destroy(GameObject.Find(obj));
		
		}
		

		
	}
	

}
