/*
 * Clicking the object plays its sound at a volume taken from the "Sound" pref, shrinks it with
 * iTween, then fades BlackScreen in and loads the scene named by levelname. Without a UI Image on
 * BlackScreen, iTween fades its colour while LevelOpen waits half a second, matching the fade
 * time, before loading; with one, BlackShow raises its CanvasGroup alpha frame by frame until
 * full.
 */
using UnityEngine;
using System.Collections;

public class GoLevel : MonoBehaviour {

    //сама папка-уровень
    [HideInInspector]
    public string levelname;
    [SerializeField]
    public GameObject BlackScreen;
    [SerializeField]
    public GameObject Interface;
    // Use this for initialization
    void Start()
    {
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnMouseDown()
    {
        // A pref of 1 mutes and 2 gives full volume; any other value keeps the current volume.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            audio.volume = 0f;
        }
        if (PlayerPrefs.GetInt("Sound") == 2)
        {
            audio.volume = 1f;
        }
        audio.Play();
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8, "y", 0.8, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
        if(BlackScreen.GetComponent<UnityEngine.UI.Image>() == null)
        {
            iTween.ColorTo(BlackScreen, iTween.Hash("a", 1f, "time", 0.5f));
            StartCoroutine(LevelOpen());            
        }
        else
        {
            StartCoroutine(BlackShow());
        }
        
	}
    private IEnumerator BlackShow()
    {
        Interface.GetComponent<SendMail>().BlackShow = false;
        BlackScreen.SetActive(true);
        CanvasGroup GameCanvasGroup = BlackScreen.GetComponent<CanvasGroup>();
        while (GameCanvasGroup.alpha < 1f)
        {
            // Aiming past 1 lets alpha actually reach 1, ending the loop, instead of only
            // approaching it.
            GameCanvasGroup.alpha = Mathf.Lerp(GameCanvasGroup.alpha, 1.2f, Time.deltaTime * 4);
            yield return new WaitForEndOfFrame();
        }
        Application.LoadLevel(levelname);
    }
    public IEnumerator LevelOpen()
    {
        yield return new WaitForSeconds(.5f); //Это время на "время для просмотра"
        Application.LoadLevel(levelname);
    }
}
