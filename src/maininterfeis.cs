/*
 * Lays out the menu buttons against the camera's right edge, stores the sound and music settings
 * in PlayerPrefs, and fades the "proigral" panel in and out. The settings use 1 for off and 2 for
 * on, matching what Slider reads. The panel is shown by moving it to y 7 and hidden by fading it
 * and moving it to y 15.
 */
using UnityEngine;
using System.Collections;


public class maininterfeis : MonoBehaviour {

	public AudioClip ButtonDown;

	public bool menu;
	public bool sounds;
	public bool musics;
	public GameObject ButMail;
	public GameObject Options;
	public GameObject Like;
	public GameObject MoreGame;
	public GameObject but_options;



	// Use this for initialization
	void Start()
	{
		// World point of the viewport's top right at the near plane; buttons are offset from its
		// x, so they follow the screen width.
		Vector3 topRight = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, Camera.main.nearClipPlane));
	 
	var width = Screen.width/100f;
	var height = Screen.height/100f;
	 
	var aspect = width/height*width;
	 
	ButMail.transform.localPosition = new Vector3 (-topRight.x-3,ButMail.transform.localPosition.y, ButMail.transform.localPosition.z);
	Options.transform.localPosition = new Vector3 (-topRight.x-6,Options.transform.localPosition.y, Options.transform.localPosition.z);
	but_options.transform.localPosition =new Vector3 (-topRight.x-11,but_options.transform.localPosition.y, but_options.transform.localPosition.z);
	Like.transform.localPosition = new Vector3 (topRight.x+3,Like.transform.localPosition.y, Like.transform.localPosition.z);
	MoreGame.transform.localPosition = new Vector3 (topRight.x+6,MoreGame.transform.localPosition.y, MoreGame.transform.localPosition.z);

	}
    /// <summary>
    /// Brings the panel to y 7 and fades it to half alpha over one second.
    /// </summary>
    public void Menu()
    {
        GameObject.Find("proigral").transform.position = new Vector3(GameObject.Find("proigral").transform.position.x, 7, GameObject.Find("proigral").transform.position.z);
        iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a", 0.5, "time", 1));
    }
    void SoundClick()
    {
        if (!sounds)
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
        if (sounds)
        {
            PlayerPrefs.SetInt("Sound", 2);
        }
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Needs the "MainMenuMusic" object that Slider.Start creates, then applies the volume at once
    /// and saves it.
    /// </summary>
    void MusicClick()
    {
        if (!musics)
        {

            GameObject.Find("MainMenuMusic").GetComponent<AudioSource>().volume = 0;
            PlayerPrefs.SetInt("Music", 1);
        }
        if (musics)
        {
            GameObject.Find("MainMenuMusic").GetComponent<AudioSource>().volume = 1;
            PlayerPrefs.SetInt("Music", 2);
        }
        PlayerPrefs.Save();
    }
  
    /// <summary>
    /// Fades the panel out over three seconds, waits for the fade, then re-enables its collider;
    /// outside the menu it also parks the panel at y 15.
    /// </summary>
    IEnumerator start()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a", 0, "time", 3));
        yield return new WaitForSeconds(3f);
        GameObject.Find("proigral").GetComponent<BoxCollider>().enabled = true;
        if (!menu)
        {
            GameObject.Find("proigral").transform.position = new Vector3(GameObject.Find("proigral").transform.position.x, 15, GameObject.Find("proigral").transform.position.z);
        }


    }
    /// <summary>
    /// Fades the panel out over one second, then moves it to y 15.
    /// </summary>
    IEnumerator play()
    {
        iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a", 0, "time", 1));
        yield return new WaitForSeconds(1f);
        GameObject.Find("proigral").transform.position = new Vector3(GameObject.Find("proigral").transform.position.x, 15, GameObject.Find("proigral").transform.position.z);
    }
}
