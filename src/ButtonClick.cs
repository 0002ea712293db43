/*
 * Gives a UI element press feedback and shows or hides it from saved audio settings. The pointer
 * handlers scale the element, and the optional add object with it, using 0.4-second elastic iTween
 * tweens: 0.8 on press, 1.01 on hover, and back to 1 on release or exit. At Start, a sound or
 * music button shows or hides itself from the stored Sound or Music preference. A press plays the
 * element's own AudioSource at a volume taken from Sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler,IPointerExitHandler,IPointerEnterHandler {
	/// <summary>
	/// def skips both checks in Start; sound and music choose which preference key decides
	/// visibility.
	/// </summary>
	public enum button {def,sound,music}
	public GameObject add;
	/// <summary>
	/// With off true the object is shown when the stored value is 1 and hidden when it is 0 or 2;
	/// with off false it is the reverse.
	/// </summary>
	public bool off=false;
	public button but;

	void Start () {
		switch (but) {
		case button.music:
			MusicCheck();
			break;
		case button.sound:
			SoundCheck();
			break;
		}
		}
	public void OnPointerDown (PointerEventData eventData) {
		if (gameObject.GetComponent<AudioSource>()!=null) {
			// PlayerPrefs.GetInt returns 0 for a missing key, and any value other than 1 or 2
			// leaves the volume as it was.
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				audio.volume=0f;
			}
			if(PlayerPrefs.GetInt("Sound")==2)
			{
				audio.volume=1f;
			}
			audio.Play();
		}
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (0.8f, 0.8f, 0.8f), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
		if (add!=null) 
		{
			iTween.ScaleTo (add, iTween.Hash ("scale", new Vector3 (0.8f, 0.8f, 0.8f), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
	public void OnPointerUp (PointerEventData eventData) {
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
		if (add!=null)
		{
			iTween.ScaleTo (add, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
	public void OnPointerExit (PointerEventData eventData) {
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
		if (add!=null)
		{
			iTween.ScaleTo (add, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
	public void OnPointerEnter (PointerEventData eventData) {
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1.01f, 1.01f, 1.01f), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
		if (add!=null)
		{
			iTween.ScaleTo (add, iTween.Hash ("scale", new Vector3 (1.01f, 1.01f, 1.01f), "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
	

	/// <summary>
	/// Values outside 0 to 2 match no case, so the active state stays as set in the scene. Example:
	/// Sound 1 with off true activates the object, while off false deactivates it.
	/// </summary>
	public void SoundCheck () {
		int sound = PlayerPrefs.GetInt ("Sound");
		Debug.Log ("Sound Check " + sound);
		switch (sound) {
						case 0:
				if (off == true) {
					gameObject.SetActive (false);		
				}
								if (off == false) {
			
										gameObject.SetActive (true);		
								}
						break;
						case 1:
								if (off == true) {
										gameObject.SetActive (true);		
								} else {
										gameObject.SetActive (false);		
								}
						break;
						case 2:
								if (off == false) {
										gameObject.SetActive (true);		
								} else {
												gameObject.SetActive (false);		
								}
						break;
				
				}
		

	}
	public void MusicCheck () {
		
		// Same mapping as SoundCheck, read from the Music key instead.
		int music = PlayerPrefs.GetInt ("Music");
		switch (music) {
		case 0:
			if (off == true) {
				gameObject.SetActive (false);		
			}
			if (off == false) {
				
				gameObject.SetActive (true);		
			}
			break;
		case 1:
			Debug.Log(off);
				if (off == true) {
					gameObject.SetActive (true);		
				}
				if (off == false) {
						
					gameObject.SetActive (false);		
				}
				break;
		case 2:
			if (off == false) {
				gameObject.SetActive (true);		
			} else {
				gameObject.SetActive (false);		
			}
			break;
			
		}
		

	}

}
