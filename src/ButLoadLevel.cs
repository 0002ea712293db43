/*
 * Clicking the object squashes it, fades in the Back_day1 overlay, and half a second later loads
 * the level named by MapGlobal.LoadLeveName.
 */
using UnityEngine;
using System.Collections;

public class ButLoadLevel : MonoBehaviour
{
	void OnMouseDown()
	{
			iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "z",0.8f, "time", 0.2f, "easetype",iTween.EaseType.easeOutElastic));
				iTween.ColorTo(GameObject.Find("Back_day1"), iTween.Hash("a", 1, "time", 0.5f));
				StartCoroutine(Golevel());
	}
	public IEnumerator Golevel()
    {
       // The 0.5s wait matches the overlay fade before the scene switches.
       yield return new WaitForSeconds(0.5f);
       Application.LoadLevel(GameObject.Find("GLOBAL").GetComponent<MapGlobal>().LoadLeveName);
		if(GameObject.Find("MainMenuMusic"))
			Destroy(GameObject.Find ("MainMenuMusic"));
	}
}
