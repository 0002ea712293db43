/*
 * Applies the same fan-menu pattern to sharing. The script sits on the photo button and its three
 * share buttons, and all instances keep anim, ShowHint and win on the object referenced by hint.
 * When the game is not paused, a click first closes the hint fan and any open hint message window,
 * then toggles this fan, which opens along negative z at scale 2.3. The twitter, download and
 * facebook buttons each send a share message to _ControllerSocial, schedule HidePreloader after 3s
 * and start a coroutine; the Twitter and Facebook ones capture the screen into a temporary
 * texture.
 */
using UnityEngine;
using System.Collections;

public class PhotoButton : MonoBehaviour
{
	public GameObject hint;
	public GameObject h1;
	public GameObject h2;
	public GameObject h3;
	
	
	public GameObject panel;
	
	public bool DontHint;
	
	public bool ShowHint;
	public bool anim;
	public bool win;
	
	
	public Texture2D textureForPost;
	/// <summary>
	/// Reset to 0 by each share button click.
	/// </summary>
	public int ShoMessageCount ;
	
	// Use this for initialization
	void Awake()
	{
	
	}
	void  Start ()
	{
		h1.GetComponent<SphereCollider>().enabled = false;
		h2.GetComponent<SphereCollider>().enabled = false;
		h3.GetComponent<SphereCollider>().enabled = false;
	}
	
	void OnMouseDown()
	{

		if(GameObject.Find("GLOBAL").GetComponent<Global>().paused==false)
		{
			// Collapse the hint fan and close its message window through closeu, so only the photo
			// fan stays open.
			if(GameObject.Find("hint")!=null){
				if(GameObject.Find("hint").GetComponent<HintButton>().ShowHint)
				GameObject.Find("hint").GetComponent<HintButton>().SendMessage("HideHintButtons");
				if(GameObject.Find("hint").GetComponent<HintButton>().win==true)
				GameObject.Find("closeu").GetComponent<DestroyObj>().SendMessage("WinClose");
			
			}
			

			// Clicks are ignored while the shared anim flag shows a fan animation in progress.
			if(hint.GetComponent<PhotoButton>().anim==false)
		{
			// Same sound rule: 1 mutes, 2 plays at 0.3, and any other value keeps the volume.
			if(PlayerPrefs.GetInt("Sound")==1)
				audio.volume = 0.0f;
			if(PlayerPrefs.GetInt("Sound")==2)
				audio.volume = 0.3f;
			
			
			audio.Play();
			// This pulse runs only on an object named hint.
			if(this.gameObject.name == "hint")
			{
			iTween.ScaleTo(gameObject, iTween.Hash("x", 0.7f, "y", 0.7f, "z",0.7f, "time", 0.3f, "easetype",iTween.EaseType.easeOutElastic));
       		iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "z",1f, "time", 0.3f,"delay",0.3f, "easetype",iTween.EaseType.easeOutElastic));
			}
			
			// ShowHint is read twice before either coroutine writes it, so exactly one of show or
			// hide starts.
			if(hint.GetComponent<PhotoButton>().ShowHint)
				StartCoroutine(HideHintButtons());
			if(hint.GetComponent<PhotoButton>().ShowHint==false)
				StartCoroutine(ShowHintButtons());
			
			
			
			if(this.gameObject.name == "twitter_but")
			{
				ShoMessageCount=0;

				GameObject SocialManager  = GameObject.Find("_ControllerSocial");
				// DontRequireReceiver stops SendMessage from logging an error when nothing on
				// _ControllerSocial handles TwitterShare.
				SocialManager.SendMessage("TwitterShare", SendMessageOptions.DontRequireReceiver);
				// HidePreloader runs 3s later; its body is empty.
				Invoke("HidePreloader",3f);
				StartCoroutine(hint1());
			}
			if(this.gameObject.name == "download_but"){
				GameObject SocialManager  = GameObject.Find("_ControllerSocial");
				SocialManager.SendMessage("InstaShare", SendMessageOptions.DontRequireReceiver);
				Invoke("HidePreloader",3f);
				ShoMessageCount=0;
				StartCoroutine(hint2());
			}
			if(this.gameObject.name == "facebook_but"){
				GameObject SocialManager  = GameObject.Find("_ControllerSocial");
				SocialManager.SendMessage("ShareFB", SendMessageOptions.DontRequireReceiver);
				Invoke("HidePreloader",3f);
				ShoMessageCount=0;
				StartCoroutine(hint3());
			}
			
			
			}
		}
	}
	
	
	
	 /// <summary>
	 /// After 0.5s it waits for the end of the frame so ReadPixels copies a fully rendered screen,
	 /// then frees the texture; at 1920x1080 the RGB24 buffer is 1920*1080*3 = 6,220,800 bytes.
	 /// </summary>
	 IEnumerator hint1()
    {
		yield return new WaitForSeconds(0.5f);
		
		 yield return new WaitForEndOfFrame();
       	int width = Screen.width;
       	int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		Destroy(tex);
    }
	
	 /// <summary>
	 /// Only waits 0.1s; the download button takes no capture.
	 /// </summary>
	 IEnumerator hint2()
    {
		yield return new WaitForSeconds(0.1f);
		
    }
	
	
	 /// <summary>
	 /// Same capture as hint1, started by the Facebook button.
	 /// </summary>
	 IEnumerator hint3()
    {
		yield return new WaitForSeconds(0.5f);
		
		yield return new WaitForEndOfFrame();
       int width = Screen.width;
       int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		Destroy(tex);
		
    }
	
	
	/// <summary>
	/// Fans the children out as in HintButton, but to scale 2.3 and toward negative z: h1 to +1.8 x
	/// and -1.7 z, h2 to -2.2 z, h3 to -1.8 x and -1.7 z, 0.1s apart.
	/// </summary>
	public IEnumerator ShowHintButtons()
    {
		h1.GetComponent<SphereCollider>().enabled = true;
		h2.GetComponent<SphereCollider>().enabled = true;
		h3.GetComponent<SphereCollider>().enabled = true;
		
		hint.GetComponent<PhotoButton>().anim = true;
		
		
		if(PlayerPrefs.GetInt("Sound")==1)
				h1.audio.volume = 0.0f;
			if(PlayerPrefs.GetInt("Sound")==2)
				h1.audio.volume = 0.3f;
		
		h1.audio.Play();
		
		iTween.ScaleTo(h1, iTween.Hash("x", 2.3f, "y", 2.3f, "z",2.3f, "time", 0.5f, "easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(h1, iTween.Hash("position", new Vector3(hint.transform.position.x + 1.8f, hint.transform.position.y, hint.transform.position.z - 1.7f), "time", 0.5f,"easetype", iTween.EaseType.easeOutElastic ));
		
		
		
		
		yield return new WaitForSeconds(0.1f);
		
		if(PlayerPrefs.GetInt("Sound")==1)
				h2.audio.volume = 0.0f;
			if(PlayerPrefs.GetInt("Sound")==2)
				h2.audio.volume = 0.3f;
		
		h2.audio.Play();
		
		iTween.ScaleTo(h2, iTween.Hash("x", 2.3f, "y", 2.3f, "z",2.3f, "time", 0.5f, "easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(h2, iTween.Hash("position", new Vector3(hint.transform.position.x, hint.transform.position.y, hint.transform.position.z - 2.2f), "time", 0.5f,"easetype", iTween.EaseType.easeOutElastic ));
		
		
		
		yield return new WaitForSeconds(0.1f);
		
		if(PlayerPrefs.GetInt("Sound")==1)
				h3.audio.volume = 0.0f;
			if(PlayerPrefs.GetInt("Sound")==2)
				h3.audio.volume = 0.3f;
		
		h3.audio.Play();
		
		iTween.ScaleTo(h3, iTween.Hash("x", 2.3f, "y", 2.3f, "z",2.3f, "time", 0.5f, "easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(h3, iTween.Hash("position", new Vector3(hint.transform.position.x - 1.8f, hint.transform.position.y, hint.transform.position.z - 1.7f), "time", 0.5f,"easetype", iTween.EaseType.easeOutElastic ));
		
		
		
		 // Set after 0.2s of waits while the 0.5s tweens still run.
		 hint.GetComponent<PhotoButton>().ShowHint = true;
		  hint.GetComponent<PhotoButton>().anim = false;
	}
	
	/// <summary>
	/// Colliders go off at once so the collapsing buttons cannot be clicked, then each shrinks to 0
	/// onto the photo button, 0.1s apart.
	/// </summary>
	public IEnumerator HideHintButtons()
    {
		h1.GetComponent<SphereCollider>().enabled = false;
		h2.GetComponent<SphereCollider>().enabled = false;
		h3.GetComponent<SphereCollider>().enabled = false;
		
		hint.GetComponent<PhotoButton>().anim = true;
		
		iTween.ScaleTo(h1, iTween.Hash("x", 0, "y", 0, "z",0, "time", 0.5f, "easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(h1, iTween.Hash("position", new Vector3(hint.transform.position.x, hint.transform.position.y, hint.transform.position.z ), "time", 0.5f,"easetype", iTween.EaseType.easeOutExpo ));
		yield return new WaitForSeconds(0.1f);
		
		iTween.ScaleTo(h2, iTween.Hash("x", 0, "y", 0, "z",0, "time", 0.5f, "easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(h2, iTween.Hash("position", new Vector3(hint.transform.position.x, hint.transform.position.y, hint.transform.position.z ), "time", 0.5f,"easetype", iTween.EaseType.easeOutExpo ));
		yield return new WaitForSeconds(0.1f);
		
		iTween.ScaleTo(h3, iTween.Hash("x", 0, "y", 0, "z",0, "time", 0.5f, "easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(h3, iTween.Hash("position", new Vector3(hint.transform.position.x, hint.transform.position.y, hint.transform.position.z ), "time", 0.5f,"easetype", iTween.EaseType.easeOutExpo ));
		
		hint.GetComponent<PhotoButton>().ShowHint = false;
		  hint.GetComponent<PhotoButton>().anim = false;
	}
	
	/// <summary>
	/// Removes a named object after 0.5s.
	/// </summary>
	public IEnumerator DestroyText(string name)
    {
       yield return new WaitForSeconds(0.5f);
       Destroy(GameObject.Find(name));
	}
	
	/// <summary>
	/// Clears the shared win flag, shrinks the named window to 0.1 over 0.5s, then destroys it.
	/// </summary>
	public IEnumerator WinClose(string WinName)
    {
		hint.GetComponent<PhotoButton>().win = false;
		if(GameObject.Find(WinName)!=null)
		iTween.ScaleTo(GameObject.Find(WinName), iTween.Hash("x", 0.1f, "y", 0.1f, "z",0.1f, "time", 0.5f, "easetype",iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.5f);
		Destroy(GameObject.Find(WinName));
		
	}
	
	/// <summary>
	/// Both post callbacks have empty bodies, so either message is accepted with no effect.
	/// </summary>
	void OnPostFailed() {
		
 
    }
 
    void OnPostSuccses() {
        
		
    }
	
	private void HidePreloader(){
	}
}
