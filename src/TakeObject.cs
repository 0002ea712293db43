using System.Collections;
using UnityEngine;

/// <summary>
/// The reward bag: flies to WhereObj, then saves the won flower and removes itself.
/// </summary>
public class TakeObject : MonoBehaviour {
	public GameObject WhereObj;
	public bool night;
	public int lvlFlower;

	IEnumerator TakeMeshok () {
		// Center bounces the bag up and down for 1 s first.
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(gameObject, iTween.Hash("position", WhereObj.transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(0.5f);
		string key = "CountLevel";
		if(night){
			key = "CountLevelNight";
		}
		if(PlayerPrefs.GetInt(key) < lvlFlower-1){
			PlayerPrefs.SetInt(key, lvlFlower-1);
		}
		PlayerPrefs.Save();
		Destroy(gameObject);
	}
}
