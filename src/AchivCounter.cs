/*
 * Start reads the PlayerPrefs int stored under AchivName: 0 hides this object's renderer, 1 sets
 * active, and the value is logged.
 */
using UnityEngine;

public class AchivCounter : MonoBehaviour {

	public string AchivName;
	

	public bool active;

	void Start () {
	
		if(PlayerPrefs.GetInt(AchivName) == 0){
			gameObject.renderer.enabled = false;
		}
		
		if(PlayerPrefs.GetInt(AchivName) == 1){
			active = true;
		}
		
		Debug.Log(AchivName + " " + PlayerPrefs.GetInt(AchivName));
	}
	
	void Update () {
	
	}
}
