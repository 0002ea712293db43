/*
 * Start sends Placment with namePlacment to the object of that name, either every time or, when
 * random is set, only on a matching roll.
 */
using UnityEngine;

public class UpsightSender : MonoBehaviour {
	
	public string namePlacment;
	
	public bool random;
	public int randomRate;
	
	// Use this for initialization
	void Start () {
		if(!random) {
			GameObject.Find("PlayHavenManager").SendMessage("Placment", namePlacment);
		} else {
			// The int overload of Random.Range excludes the max, so randomRate 4 gives 0 one time
			// in four.
			int RandomInt = Random.Range(0, randomRate);
			if(GameObject.Find("GLOBAL") != null) {
				// Also needs LevelCount divisible by three, and nothing is sent when GLOBAL is
				// absent.
				if(GameObject.Find("GLOBAL").GetComponent<Global>().LevelCount % 3 == 0 && RandomInt == 0) {
					GameObject.Find("PlayHavenManager").SendMessage("Placment", namePlacment);	
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
