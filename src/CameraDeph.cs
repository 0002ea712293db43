/*
 * Makes its camera skip clearing, so it draws over what the frame already holds.
 */
using UnityEngine;

public class CameraDeph : MonoBehaviour {

	void  Start (){
	
			  GetComponent<Camera>().clearFlags = CameraClearFlags.Nothing;
		

		}
	
	void  Update (){
	


		}
}
