/*
 * A rotating bridge piece with four states. count 1 to 4 each shows one corner model, hides the
 * previous one and plays a pop scale. Each state renames the Cup, Cleft, Cdown and Cright
 * neighbours and the piece itself, so the names mark which directions are blocked. A click plays a
 * sound per the Sound preference, bounces Rote and the piece, and advances count only while enable
 * is true. Sphere2 entering turns enable off and sends ChekWoon to Center. Neighbours named "Cube"
 * are never renamed.
 */
using UnityEngine;

public class RotateMost : MonoBehaviour {
	public GameObject up_right;
	public GameObject up_left;
	public GameObject down_left;
	public GameObject down_right;
	public GameObject Cup;
	public GameObject Cleft;
	public GameObject Cdown;
	public GameObject Cright;

	public GameObject Rote;
	public bool enable;
	public int count;
	void Start () {
		enable = true;
		// Start applies the inspector's count, so a count of 1 to 4 is shown at load and 0 shows
		// nothing.
		Rotate ();
	}

	
	void OnMouseDown () {

		// Sound 1 mutes and 2 plays at full volume; any other value keeps the current volume.
		if(PlayerPrefs.GetInt("Sound") == 1) audio.volume=0;
			if(PlayerPrefs.GetInt("Sound") == 2) audio.volume=1;
			audio.Play();
		//scale
		iTween.ScaleTo(Rote,iTween.Hash("x", 1.5f, "y", 1.5f, "z", 1.5f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo(Rote,iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutBack));
		//move to
		iTween.MoveTo(gameObject,iTween.Hash("y", -10f, "time", 0.2f));
		iTween.MoveTo(gameObject,iTween.Hash("y", 2.0f, "time", 0.2f, "delay", 0.2f));

		// While the character stands on the piece, count stays, so the piece keeps its state.
		if(enable) count ++;
		Rotate ();
		}	
	
	/// <summary>
	/// count cycles 1→2→3→4, and state 4 resets it to 0. Example: count 3 plus a click gives 4,
	/// which shows up_left, hides down_left and sets count 0; the next click gives 1.
	/// </summary>
	void Rotate(){
		if(enable) {
			
			if(count == 1){
				up_right.renderer.enabled = true; 
				if(Cup.name != "Cube") Cup.name = "NoUp";
				if(Cright.name != "Cube")Cright.name = "NoRight";
				iTween.ScaleTo(up_right,iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
				iTween.ScaleTo(up_right,iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutBack));
				// Each state hides only the model the previous state showed, so one corner stays
				// visible through the cycle.
				up_left.renderer.enabled = false;
				// The neighbour freed by this state gets an "m_" name, and the two now blocked get
				// "No" names.
				if(Cleft.name != "Cube") Cleft.name = "m_left";
					gameObject.name = "MNoDownNoLeft";
					
					}
			if(count == 2){
				down_right.renderer.enabled = true; 
				if(Cdown.name != "Cube")Cdown.name = "NoDown";
				if(Cright.name != "Cube")Cright.name = "NoRight";
				iTween.ScaleTo(down_right,iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
				iTween.ScaleTo(down_right,iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutBack));
				up_right.renderer.enabled = false;
				if(Cup.name != "Cube") Cup.name = "m_up";
					gameObject.name = "MNoUpNoLeft";
					}
			if(count == 3){
				down_left.renderer.enabled = true; 
				if(Cdown.name != "Cube") Cdown.name = "NoDown";
				if(Cleft.name != "Cube")Cleft.name = "NoLeft";
				iTween.ScaleTo(down_left,iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
				iTween.ScaleTo(down_left,iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutBack));
				down_right.renderer.enabled = false;
				if(Cright.name != "Cube") Cright.name = "m_right";
					gameObject.name = "MNoUpNoRight";
					}
			if(count == 4){
				up_left.renderer.enabled = true; 
				if(Cup.name != "Cube") Cup.name = "NoUp";
				if(Cleft.name != "Cube")Cleft.name = "NoLeft";
				iTween.ScaleTo(up_left,iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
				iTween.ScaleTo(up_left,iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutBack));
				down_left.renderer.enabled = false;
				if(Cdown.name != "Cube")Cdown.name = "m_down";
				gameObject.name = "MNoDownNoRight";
				count = 0; 
				} 
			}
		}
	void OnTriggerEnter(Collider coll)
	{
		if(coll.name == "Sphere2")
		{
			// While the character stands on the piece it cannot turn; its leaving turns it back on.
			GameObject.Find("Sphere2").GetComponent<Center>().SendMessage("ChekWoon", true);
			enable = false;
		}
	}
	void OnTriggerExit(Collider coll)
	{
		// Only Sphere2 leaving turns rotation back on.
		if(coll.name == "Sphere2") enable = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
