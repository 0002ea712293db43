/*
 * Moves a step marker when the pointer hovers one of four direction tiles, and clears a tutorial
 * object on the first such step. go picks the direction from this object's name and moves only
 * when the CollLeft or CollRight component on stepleft or stepright reports go. A step shifts
 * center, this tile and bonusColl together by 2.56 units. It then tweens brevnoUp and brevnoDown
 * to center's new x and z at height 5. Once center's Bonus.tut is set, right_tut and up_bonuss
 * fade and destroy BrevnoTutor, and each tile's own tut flag stops a repeat.
 */
using UnityEngine;
using System.Collections;

public class GorizontalBonus : MonoBehaviour {
	public GameObject center;
	public GameObject stepleft;
	public GameObject stepright;
	public GameObject bonusColl;
	public GameObject brevnoUp;
	public GameObject brevnoDown;
	public GameObject BrevnoTutor;
	public AnimationClip clip;
	public bool tut;

	void Start () {
		// Hides the tile's own mesh so it acts as an invisible hover area.
		renderer.enabled=false;
	}
	void OnTriggerEnter (Collider coll) {

	}
	/// <summary>
	/// Fires once each time the pointer comes over the collider, so a hover moves one step.
	/// </summary>
	void OnMouseEnter () {
		StartCoroutine(go());
	}
	public IEnumerator right_tut () {

		if (center.GetComponent<Bonus>().tut && !tut) {
			if (BrevnoTutor!=null) {
				// Fades only while BrevnoTutor's animation is playing; either way it is destroyed
				// after the 0.5 s wait, which matches the fade time.
				if (BrevnoTutor.animation.isPlaying) {
					iTween.ColorTo (BrevnoTutor, iTween.Hash ("a", 0, "time", 0.5f));
				}
		yield return new WaitForSeconds(0.5f);
				Destroy(BrevnoTutor);
			}
		// Set even when BrevnoTutor is already gone, so later hovers on this tile skip the block.
		tut = true;
		}
	}
	public IEnumerator up_bonuss (){
		if (center.GetComponent<Bonus>().tut && !tut) {
			if (BrevnoTutor!=null) {
				// Unlike right_tut, this fades without checking the animation. Once BrevnoTutor is
				// destroyed, the object named ryka2 is shown and its animation played, so ryka2
				// must exist in the scene or Find returns null.
				iTween.ColorTo (BrevnoTutor, iTween.Hash ("a", 0, "time", 0.5f));
				yield return new WaitForSeconds(0.5f);
				Destroy(BrevnoTutor);
				GameObject.Find("ryka2").renderer.enabled=true;
				GameObject.Find("ryka2").animation.Play();
			}
			tut = true;
		}
	}
	public IEnumerator go(){
		if (gameObject.name == "left_bonus") {
			if (stepleft.GetComponent<CollLeft>().go) {
				// Example: with center at x 0, a left_bonus step puts it at x -2.56. The tile and
				// bonusColl shift by the same amount, so their offsets from center stay fixed, and
				// brevnoUp and brevnoDown tween to (-2.56, 5, z) over 0.5 s.
				center.transform.position=new Vector3(center.transform.localPosition.x-2.56f,center.transform.localPosition.y,center.transform.localPosition.z);
				gameObject.transform.position=new Vector3(gameObject.transform.localPosition.x-2.56f,gameObject.transform.localPosition.y,gameObject.transform.localPosition.z);
				bonusColl.transform.position=new Vector3(bonusColl.transform.localPosition.x-2.56f,bonusColl.transform.localPosition.y,bonusColl.transform.localPosition.z);
				iTween.MoveTo(brevnoUp,iTween.Hash("position",new Vector3(center.transform.localPosition.x,5,center.transform.localPosition.z),"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
				iTween.MoveTo(brevnoDown,iTween.Hash("position",new Vector3(center.transform.localPosition.x,5,center.transform.localPosition.z),"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
				}
		}
		// Started for every tile but the up one, whose up_bonuss shows the hand hint; the tut flags
		// keep it to a single run.
		if (gameObject.name != "up_bonus") StartCoroutine(right_tut());
		// This branch matches only the exact name right_bounus; a tile with any other name takes
		// no step here.
		if (gameObject.name == "right_bounus") {
			if (stepright.GetComponent<CollRight>().go) {
				center.transform.position=new Vector3(center.transform.localPosition.x+2.56f,center.transform.localPosition.y,center.transform.localPosition.z);
				gameObject.transform.position=new Vector3(gameObject.transform.localPosition.x+2.56f,gameObject.transform.localPosition.y,gameObject.transform.localPosition.z);
				bonusColl.transform.position=new Vector3(bonusColl.transform.localPosition.x+2.56f,bonusColl.transform.localPosition.y,bonusColl.transform.localPosition.z);
				iTween.MoveTo(brevnoUp,iTween.Hash("position",new Vector3(center.transform.localPosition.x,5,center.transform.localPosition.z),"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
				iTween.MoveTo(brevnoDown,iTween.Hash("position",new Vector3(center.transform.localPosition.x,5,center.transform.localPosition.z),"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
			}
		}
		if (gameObject.name == "up_bonus") {
			// The up step is gated by stepright's CollRight, the same flag as right, and the down
			// step below by stepleft's CollLeft, the same flag as left.
			if (stepright.GetComponent<CollRight>().go) {
				// Started before the move, so the tutorial fade runs alongside the step tweens.
				StartCoroutine(up_bonuss());
				center.transform.position=new Vector3(center.transform.localPosition.x,center.transform.localPosition.y,center.transform.localPosition.z+2.56f);
				gameObject.transform.position=new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y,gameObject.transform.localPosition.z+2.56f);
				bonusColl.transform.position=new Vector3(bonusColl.transform.localPosition.x,bonusColl.transform.localPosition.y,bonusColl.transform.localPosition.z+2.56f);
				iTween.MoveTo(brevnoUp,iTween.Hash("position",new Vector3(center.transform.localPosition.x,5,center.transform.localPosition.z),"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
				iTween.MoveTo(brevnoDown,iTween.Hash("position",new Vector3(center.transform.localPosition.x,5,center.transform.localPosition.z),"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
				// This wait only delays the down_bonus check that follows, which cannot match this
				// tile's name.
				yield return new WaitForSeconds(0.11f);
			}
		}
		if (gameObject.name == "down_bonus") {
			if (stepleft.GetComponent<CollLeft>().go) {
				center.transform.position=new Vector3(center.transform.localPosition.x,center.transform.localPosition.y,center.transform.localPosition.z-2.56f);
				gameObject.transform.position=new Vector3(gameObject.transform.localPosition.x,gameObject.transform.position.y,gameObject.transform.localPosition.z-2.56f);
				bonusColl.transform.position=new Vector3(bonusColl.transform.localPosition.x,bonusColl.transform.localPosition.y,bonusColl.transform.localPosition.z-2.56f);
				iTween.MoveTo(brevnoUp,iTween.Hash("position",new Vector3(center.transform.localPosition.x,5,center.transform.localPosition.z),"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
				iTween.MoveTo(brevnoDown,iTween.Hash("position",new Vector3(center.transform.localPosition.x,5,center.transform.localPosition.z),"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
				yield return new WaitForSeconds(0.11f);
			}
		}
	}
	void Update () {
		
	}
}
