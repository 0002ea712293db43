/*
 * Pressing this object pauses the Slider, plays its sound, shrinks the object and, unless a popup
 * is already out, spawns a prefab named by AchivmentText near the cursor. Releasing resumes the
 * Slider, restores the scale and shrinks the popup, which destroy removes 0.15 s later. open
 * blocks a second spawn until destroy has finished, and window marks a popup that the next release
 * should close.
 */
using UnityEngine;
using System.Collections;

public class AchivmentPanel : MonoBehaviour {
	
	public enum Align{center, left, right};
	
	public string AchivmentText;
	
	public GameObject win;

	public bool window;
	public bool open = true;

	public int con;
	
	public Align align; 

	public GameObject mainslider;

	
	void Start () {
		mainslider = GameObject.Find("Main Camera");
		
		
		// con shifts the popup's x from the cursor: -5 for left, 5 for right; center keeps
		// whatever value con already has.
		if(align == Align.left){con = -5;}
		if(align == Align.right){con = 5;}
		
		// Sound pref 1 mutes and 2 plays at full volume; any other value keeps the AudioSource's
		// own volume.
		if(PlayerPrefs.GetInt("Sound") == 1) {audio.volume = 0;}
		if(PlayerPrefs.GetInt("Sound") == 2) {audio.volume = 1;}
	}
	
	void OnMouseDown () {
		
		// Slider.go is cleared for the length of the press and set again in OnMouseUp.
		mainslider.GetComponent<Slider>().go = false;
		
		audio.Play ();
		
		Camera.main.GetComponent<Slider>().go = false;
		
		Vector3 mp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		iTween.ScaleTo(gameObject, iTween.Hash("x",0.8,"y",0.8, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));

		if(open) {
			// The prefab is loaded from Resources under prefabs/achivment, placed at height 8 and
			// rotated 90 degrees on x.
			win = Instantiate(Resources.Load("prefabs/achivment/" + AchivmentText), new Vector3(mp.x + con, 8, mp.z), Quaternion.Euler(90, 0, 0)) as GameObject;
			
			iTween.ScaleTo(win, iTween.Hash("x",1,"y",1, "time", 0.3f, "delay", 0.4f, "easetype", iTween.EaseType.easeOutQuad));
			open = false;
			window = true;
		}
	}
	
	void OnMouseUp () {
		mainslider.GetComponent<Slider>().go = true;
		
		Camera.main.GetComponent<Slider>().go = true;
		
		iTween.ScaleTo(gameObject, iTween.Hash("x",1,"y",1, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		if(window) {
			iTween.ScaleTo(win, iTween.Hash("x",0,"y",0, "time", 0.15f, "easetype", iTween.EaseType.easeOutQuad));
			window = false;
			StartCoroutine(destroy());
		}
	}
	
	public IEnumerator destroy () {
		// The wait matches the 0.15 s shrink above, so the popup is destroyed once it reaches zero
		// scale.
		yield return new WaitForSeconds(0.15f);
		Destroy(win);
		open = true;
	}
	
	void Update () {
	
	}
}
