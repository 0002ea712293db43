/*
 * Pulses this object's red channel down to 0.3 and back to 0.58 every 0.8 seconds. It repeats
 * forever when loop is set and countloop is -1, otherwise while a count shared by every Finish
 * instance stays below countloop.
 */
using UnityEngine;
using System.Collections;

public class Finish : MonoBehaviour {

	public bool loop;
	public int countloop;
    static int i=0;

	// Use this for initialization
	void Start () {
	StartCoroutine(blink());
	
	}


   IEnumerator blink(){

				iTween.ColorTo (gameObject, iTween.Hash ("r",0.3f,"time",0.4f));
				iTween.ColorTo (gameObject, iTween.Hash ("r",0.58f,"time",0.4f,"delay",0.4f));
				
				yield return new WaitForSeconds(0.8f);
        i++;
		if(loop)
        {
		if (countloop != -1) 
		{
						if (i < countloop) 
				{
										StartCoroutine (blink ());
				}

		} 
		else
		{
						StartCoroutine (blink ());
				}

		
		}
	}



	// Update is called once per frame
	void Update () {
	
	}
}
