/*
 * Spawns a prefab by name at a given spot and angle, grows it to 1.5 scale over TimeScale seconds,
 * fills four text labels by name and attaches the prefab to the main camera.
 */
using UnityEngine;

public class ShowWinLvl : MonoBehaviour {
	public static void ShowLvlOptions(string PrefabName,string var_value, string popitok,string loses,string discover, Vector3 pos, Vector3 rotate, float TimeScale) {
		GameObject Cloner = Instantiate(Resources.Load("prefabs/" + PrefabName), new Vector3(pos.x,pos.y,pos.z), Quaternion.Euler(rotate.x, rotate.y, rotate.z)) as GameObject;
		Cloner.name = PrefabName;
		iTween.ScaleTo(Cloner, iTween.Hash("x", 1.5f, "y", 1.5f,"z",1.5f, "time", TimeScale, "easetype", iTween.EaseType.easeOutQuad));
		//--------Слова
		GameObject.Find("popitok").GetComponent<TextMesh>().text = popitok;
		GameObject.Find("loses").GetComponent<TextMesh>().text = loses;
		GameObject.Find("discover").GetComponent<TextMesh>().text = discover;
		GameObject.Find("variation_value").GetComponent<TextMesh>().text = var_value;
		// The labels are looked up by name anywhere in the scene, so renaming them once filled
		// keeps a later call from refilling these instead of the new prefab's labels.
		GameObject.Find("popitok").name = "popitok2";
		GameObject.Find("loses").name = "loses2";
		GameObject.Find("discover").name = "discover2";
		GameObject.Find("variation_value").name = "variation_value2";
		//--------
		Cloner.transform.parent = Camera.main.transform;
	}
}
