/*
 * Applies a level variation on start. When the value stored under the scene name plus
 * "LvlVariation" equals varuationNumber, Global gets the next level's count, name and variation.
 * Colliders pass from ozers to ozersReplace, and obstacle renderers swap to their replacements.
 */
using UnityEngine;

public class ReplaceModelsLvl : MonoBehaviour {
	public GameObject[] ozers;

	public GameObject[] ozersReplace;

	public GameObject[] Objstacles;
	public GameObject[] ObjstaclesReplace;
	public int varuationNumber;
	public int lvlcount;
	public string LvlNextName;
	public int LvlNextVariation;
	public int variation = -1;
	void Start () {
		// A missing key reads as 0, so a varuationNumber of 0 matches by default.
		variation = PlayerPrefs.GetInt(Application.loadedLevelName+"LvlVariation");
		if(variation == varuationNumber){
			GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount = lvlcount;
			GameObject.Find("GLOBAL").GetComponent<Global>().lvl = LvlNextName;
			GameObject.Find("GLOBAL").GetComponent<Global>().LevelVariation = LvlNextVariation;
			for(int i=0; i<ozers.Length; i++){
				// ozersReplace is paired by index and needs at least as many entries as ozers.
				ozers[i].GetComponent<BoxCollider>().enabled = false;
				ozersReplace[i].GetComponent<BoxCollider>().enabled = true;
			}
			for(int i=0; i<Objstacles.Length; i++){
				Objstacles[i].renderer.enabled = false;
			}
			for(int i=0; i<ObjstaclesReplace.Length; i++){
				ObjstaclesReplace[i].renderer.enabled = true;
			}
		}
	}
}
