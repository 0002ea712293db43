/*
 * Drives a three-option fan menu for buying hints. The script sits on the main hint button and on
 * its three child buttons, and every instance reads and writes the anim, ShowHint, win and
 * DontHint flags on the main button referenced by hint, not its own. A click raises the inventory
 * panel and toggles the fan open or closed, but only while the round is neither won nor lost and
 * the game is not paused. On a child named hint1 to hint3 the click also starts a purchase: it
 * checks the PlayerPrefs money, asks HINT to show the hint, deducts the price and refreshes
 * CountMoney, or opens a message window.
 */
using UnityEngine;
using System.Collections;

public class HintButton : MonoBehaviour
{
	/// <summary>
	/// The main hint button; its HintButton holds the flags shared by all four instances.
	/// </summary>
	public GameObject hint;
	/// <summary>
	/// The three fan-out buttons start collapsed with their colliders off; h1 is also where the
	/// floating price label appears.
	/// </summary>
	public GameObject h1;
	public GameObject h2;
	public GameObject h3;
	
	
	public GameObject panel;
	
	/// <summary>
	/// When set on the main button, a paid request opens the WIN_donthint window instead of
	/// deducting money.
	/// </summary>
	public bool DontHint;
	
	/// <summary>
	/// True while the fan is open; each accepted click toggles it.
	/// </summary>
	public bool ShowHint;
	/// <summary>
	/// True while a show or hide coroutine is running; clicks are ignored until it clears.
	/// </summary>
	public bool anim;
	/// <summary>
	/// True while a purchase message window is open, so a second one is not opened and a later
	/// successful purchase closes WIN_buy.
	/// </summary>
	public bool win;
	
	// Use this for initialization
	void  Start ()
	{
		// In a water level the button is hidden and unclickable; this runs on whichever instance
		// carries the script.
		if(GameObject.Find("GLOBAL")!=null && GameObject.Find("GLOBAL").GetComponent<Global>().WaterLevel)
		{
			gameObject.renderer.enabled = false;
			gameObject.GetComponent<SphereCollider>().enabled = false;
		}
		
		// The children start unclickable so they cannot be hit while collapsed.
		h1.GetComponent<SphereCollider>().enabled = false;
		h2.GetComponent<SphereCollider>().enabled = false;
		h3.GetComponent<SphereCollider>().enabled = false;
		
		
	}
	
	void OnMouseDown()
	{
		// Close the photo fan first so it does not stay open beside this one.
		if(GameObject.Find("photo_but")!=null ){
			if( GameObject.Find("photo_but").GetComponent<PhotoButton>().ShowHint)
				GameObject.Find("photo_but").GetComponent<PhotoButton>().SendMessage("HideHintButtons");
		}
		
		// Clicks do nothing once the round is won or lost, or while GLOBAL reports paused.
		if(GameObject.Find("Sphere2").GetComponent<Center>().won==false && GameObject.Find("Sphere2").GetComponent<Center>().lost==false ){
		
		if(GameObject.Find("GLOBAL")!=null && GameObject.Find("GLOBAL").GetComponent<Global>().paused==false)
		{
			panel.GetComponent<InventButton>().SendMessage("PanelUp");
			// Ignore the click while a fan animation is in progress, using the shared flag on the
			// main button.
			if(hint.GetComponent<HintButton>().anim==false)
		{
			// Sound setting 1 mutes the click and 2 plays it at 0.3; any other value keeps the
			// current volume.
			if(PlayerPrefs.GetInt("Sound")==1)
				audio.volume = 0.0f;
			if(PlayerPrefs.GetInt("Sound")==2)
				audio.volume = 0.3f;
			
			
			audio.Play();
			// Only the main button pulses: it shrinks to 0.7 over 0.3s, then the delayed tween
			// returns it to 1 after 0.3s.
			if(this.gameObject.name == "hint")
			{
			iTween.ScaleTo(gameObject, iTween.Hash("x", 0.7f, "y", 0.7f, "z",0.7f, "time", 0.3f, "easetype",iTween.EaseType.easeOutElastic));
       		iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "z",1f, "time", 0.3f,"delay",0.3f, "easetype",iTween.EaseType.easeOutElastic));
			}
			
			// Both checks read ShowHint before either coroutine changes it, because the flag is
			// written only after their 0.1s waits, so exactly one of them starts; a click on a
			// child therefore also collapses the fan.
			if(hint.GetComponent<HintButton>().ShowHint)
				StartCoroutine(HideHintButtons());
			if(hint.GetComponent<HintButton>().ShowHint==false)
				StartCoroutine(ShowHintButtons());
			
			
			
			// The child's object name picks the price tier.
			if(this.gameObject.name == "hint1")
				StartCoroutine(hint1());
			if(this.gameObject.name == "hint2")
				StartCoroutine(hint2());
			if(this.gameObject.name == "hint3")
				StartCoroutine(hint3());
			
			}
		}	
		}
	}
	
	 /// <summary>
	 /// Buys hint 1 for 190: with money 250 it sends ShowHint 1 to HINT, waits 0.1s, leaves 60 and
	 /// shows a floating -190 label at h1.
	 /// </summary>
	 public IEnumerator hint1()
    {
		if(GameObject.Find("HINT")!=null){		
				if(GameObject.Find("HINT")!=null){
					// The balance is checked before the wait and read again when it is deducted.
					if(PlayerPrefs.GetInt("money")>=190){
				GameObject.Find("HINT").GetComponent<CreateFile>().SendMessage("ShowHint",1);
			yield return new WaitForSeconds(0.1f);
			// DontHint is read after the 0.1s wait, not at the time of the click.
			if(hint.GetComponent<HintButton>().DontHint==false)
			{
			GameObject rubl = Instantiate(Resources.Load("prefabs/Rubli"),new Vector3(h1.transform.position.x,h1.transform.position.y,h1.transform.position.z), Quaternion.Euler(90,180,0)) as GameObject;
			rubl.GetComponent<TextMesh>().text="-190";
			rubl.name = "rubl1";
	        // The label fades out and drifts 3 units along z over 1s, but DestroyText removes it
	        // after 0.5s.
	        iTween.ColorTo(rubl , iTween.Hash("a",0, "time", 1f , "easetype",iTween.EaseType.easeInExpo));
	        iTween.MoveTo(rubl, iTween.Hash("position", new Vector3(h1.transform.position.x,h1.transform.position.y,h1.transform.position.z+3), "time", 1f,"easetype", iTween.EaseType.easeInExpo ));
			StartCoroutine(DestroyText("rubl1"));
			
			PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 190);
			PlayerPrefs.Save();
			// If a message window was open, a successful purchase closes WIN_buy and clears win.
			if(hint.GetComponent<HintButton>().win==true)
					StartCoroutine(WinClose("WIN_buy"));
			}
			else
				{
					// The window opens only when none is open yet; win is set in both cases.
					if(hint.GetComponent<HintButton>().win==false)
					{
						MessageBox.WinCall("WIN_donthint", 51, new Vector3(Camera.main.transform.position.x ,20 ,Camera.main.transform.position.z), new Vector3(0,0,0), 0.5f);
					}
					hint.GetComponent<HintButton>().win = true;
				}
				}
					else
						{
							// Not enough money: log an error and offer the WIN_buy window instead.
							Debug.LogError("Растения закончились :(, Хотите купить?");
							if(hint.GetComponent<HintButton>().win==false)
					{
						MessageBox.WinCall("WIN_buy", 49, new Vector3(Camera.main.transform.position.x ,20 ,Camera.main.transform.position.z), new Vector3(0,0,0), 0.5f);
					}
							hint.GetComponent<HintButton>().win = true;
						}
		}
			// Refresh the balance display after either branch, but only when HINT exists.
			if(GameObject.Find("CountMoney")!=null)
				GameObject.Find("CountMoney").GetComponent<TextMesh>().text =  PlayerPrefs.GetInt("money").ToString();
				}
    }
	
	 /// <summary>
	 /// Same flow as hint1 with price 350 and tier 2; for example 400 becomes 50.
	 /// </summary>
	 public IEnumerator hint2()
    {
		if(GameObject.Find("HINT")!=null){		
				if(GameObject.Find("HINT")!=null){
					if(PlayerPrefs.GetInt("money")>=350){
				GameObject.Find("HINT").GetComponent<CreateFile>().SendMessage("ShowHint",2);
			yield return new WaitForSeconds(0.1f);
			if(hint.GetComponent<HintButton>().DontHint==false)
			{
			GameObject rubl = Instantiate(Resources.Load("prefabs/Rubli"),new Vector3(h1.transform.position.x,h1.transform.position.y,h1.transform.position.z), Quaternion.Euler(90,180,0)) as GameObject;
			rubl.GetComponent<TextMesh>().text="-350";
			rubl.name = "rubl1";
	        iTween.ColorTo(rubl , iTween.Hash("a",0, "time", 1f , "easetype",iTween.EaseType.easeInExpo));
	        iTween.MoveTo(rubl, iTween.Hash("position", new Vector3(h1.transform.position.x,h1.transform.position.y,h1.transform.position.z+3), "time", 1f,"easetype", iTween.EaseType.easeInExpo ));
			StartCoroutine(DestroyText("rubl1"));
			
			PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 350);
			PlayerPrefs.Save();
			if(hint.GetComponent<HintButton>().win==true)
					StartCoroutine(WinClose("WIN_buy"));
			}
			else
				{
					if(hint.GetComponent<HintButton>().win==false)
					{
						MessageBox.WinCall("WIN_donthint", 51, new Vector3(Camera.main.transform.position.x ,20 ,Camera.main.transform.position.z), new Vector3(0,0,0), 0.5f);
					}
					hint.GetComponent<HintButton>().win = true;
				}
				}
					else
						{
							Debug.LogError("Растения закончились :(, Хотите купить?");
							if(hint.GetComponent<HintButton>().win==false)
					{
						MessageBox.WinCall("WIN_buy", 49, new Vector3(Camera.main.transform.position.x ,20 ,Camera.main.transform.position.z), new Vector3(0,0,0), 0.5f);
					}
							hint.GetComponent<HintButton>().win = true;
						}
		}
			if(GameObject.Find("CountMoney")!=null)
				GameObject.Find("CountMoney").GetComponent<TextMesh>().text =  PlayerPrefs.GetInt("money").ToString();
				}
    }
	
	
	 /// <summary>
	 /// Same flow with price 500 and tier 3; on success it also rewrites the countFlower label from
	 /// the scorelvl2 preference.
	 /// </summary>
	 public IEnumerator hint3()
    {
		if(GameObject.Find("HINT")!=null){		
				if(GameObject.Find("HINT")!=null){
					if(PlayerPrefs.GetInt("money")>=500){
				GameObject.Find("HINT").GetComponent<CreateFile>().SendMessage("ShowHint",3);
			yield return new WaitForSeconds(0.1f);
			if(hint.GetComponent<HintButton>().DontHint==false)
			{

				if(GameObject.Find("countFlower")!=null)
				GameObject.Find("countFlower").GetComponent<TextMesh>().text =  PlayerPrefs.GetInt("scorelvl2")+ "/15000";

			GameObject rubl = Instantiate(Resources.Load("prefabs/Rubli"),new Vector3(h1.transform.position.x,h1.transform.position.y,h1.transform.position.z), Quaternion.Euler(90,180,0)) as GameObject;
			rubl.GetComponent<TextMesh>().text="-500";
			rubl.name = "rubl1";
	        iTween.ColorTo(rubl , iTween.Hash("a",0, "time", 1f , "easetype",iTween.EaseType.easeInExpo));
	        iTween.MoveTo(rubl, iTween.Hash("position", new Vector3(h1.transform.position.x,h1.transform.position.y,h1.transform.position.z+3), "time", 1f,"easetype", iTween.EaseType.easeInExpo ));
			StartCoroutine(DestroyText("rubl1"));
			
			PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 500);
			PlayerPrefs.Save();
			if(hint.GetComponent<HintButton>().win==true)
					StartCoroutine(WinClose("WIN_buy"));
			}
			else
				{
					if(hint.GetComponent<HintButton>().win==false)
					{
						MessageBox.WinCall("WIN_donthint", 51, new Vector3(Camera.main.transform.position.x ,20 ,Camera.main.transform.position.z), new Vector3(0,0,0), 0.5f);
					}
					hint.GetComponent<HintButton>().win = true;
				}
				}
					else
						{
							Debug.LogError("Растения закончились :(, Хотите купить?");
							if(hint.GetComponent<HintButton>().win==false)
					{
						MessageBox.WinCall("WIN_buy", 49, new Vector3(Camera.main.transform.position.x ,20 ,Camera.main.transform.position.z), new Vector3(0,0,0), 0.5f);
					}
							hint.GetComponent<HintButton>().win = true;
						}
		}
			if(GameObject.Find("CountMoney")!=null)
				GameObject.Find("CountMoney").GetComponent<TextMesh>().text =  PlayerPrefs.GetInt("money").ToString();
				}
    }
	
	
	/// <summary>
	/// Enables the children first, marks anim, then fans them out 0.1s apart to scale 1.6, each
	/// with its own sound: h1 to +1.8 x and +1.7 z, h2 to +2.2 z, h3 to -1.8 x and +1.7 z from the
	/// main button.
	/// </summary>
	public IEnumerator ShowHintButtons()
    {
		h1.GetComponent<SphereCollider>().enabled = true;
		h2.GetComponent<SphereCollider>().enabled = true;
		h3.GetComponent<SphereCollider>().enabled = true;
		
		hint.GetComponent<HintButton>().anim = true;
		
			if(PlayerPrefs.GetInt("Sound")==1)
				h1.audio.volume = 0.0f;
			if(PlayerPrefs.GetInt("Sound")==2)
				h1.audio.volume = 0.3f;
		
		h1.audio.Play();
		
		iTween.ScaleTo(h1, iTween.Hash("x", 1.6f, "y", 1.6f, "z",1.6f, "time", 0.5f, "easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(h1, iTween.Hash("position", new Vector3(hint.transform.position.x + 1.8f, hint.transform.position.y, hint.transform.position.z +1.7f), "time", 0.5f,"easetype", iTween.EaseType.easeOutElastic ));
		
		
		
		
		yield return new WaitForSeconds(0.1f);
		
		if(PlayerPrefs.GetInt("Sound")==1)
				h2.audio.volume = 0.0f;
			if(PlayerPrefs.GetInt("Sound")==2)
				h2.audio.volume = 0.3f;
		h2.audio.Play();
		
		iTween.ScaleTo(h2, iTween.Hash("x", 1.6f, "y", 1.6f, "z",1.6f, "time", 0.5f, "easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(h2, iTween.Hash("position", new Vector3(hint.transform.position.x, hint.transform.position.y, hint.transform.position.z +2.2f), "time", 0.5f,"easetype", iTween.EaseType.easeOutElastic ));
		
		
		
		yield return new WaitForSeconds(0.1f);
		
		if(PlayerPrefs.GetInt("Sound")==1)
				h3.audio.volume = 0.0f;
			if(PlayerPrefs.GetInt("Sound")==2)
				h3.audio.volume = 0.3f;
		
		h3.audio.Play();
		
		iTween.ScaleTo(h3, iTween.Hash("x", 1.6f, "y", 1.6f, "z",1.6f, "time", 0.5f, "easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(h3, iTween.Hash("position", new Vector3(hint.transform.position.x - 1.8f, hint.transform.position.y, hint.transform.position.z+1.7f), "time", 0.5f,"easetype", iTween.EaseType.easeOutElastic ));
		
		
		
		
		
		
		  // The flags change after 0.2s of waits while the 0.5s tweens still run, so clicks are
		  // accepted again before the motion ends.
		  hint.GetComponent<HintButton>().ShowHint = true;
		 hint.GetComponent<HintButton>().anim = false;
	}
	
	
	
	
	
	/// <summary>
	/// Disables the children at once, then shrinks each to scale 0 back onto the main button, 0.1s
	/// apart.
	/// </summary>
	public IEnumerator HideHintButtons()
    {
		h1.GetComponent<SphereCollider>().enabled = false;
		h2.GetComponent<SphereCollider>().enabled = false;
		h3.GetComponent<SphereCollider>().enabled = false;
		
		hint.GetComponent<HintButton>().anim = true;
		
		iTween.ScaleTo(h1, iTween.Hash("x", 0, "y", 0, "z",0, "time", 0.5f, "easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(h1, iTween.Hash("position", new Vector3(hint.transform.position.x, hint.transform.position.y, hint.transform.position.z ), "time", 0.5f,"easetype", iTween.EaseType.easeOutExpo ));
		yield return new WaitForSeconds(0.1f);
		
		iTween.ScaleTo(h2, iTween.Hash("x", 0, "y", 0, "z",0, "time", 0.5f, "easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(h2, iTween.Hash("position", new Vector3(hint.transform.position.x, hint.transform.position.y, hint.transform.position.z ), "time", 0.5f,"easetype", iTween.EaseType.easeOutExpo ));
		yield return new WaitForSeconds(0.1f);
		
		iTween.ScaleTo(h3, iTween.Hash("x", 0, "y", 0, "z",0, "time", 0.5f, "easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(h3, iTween.Hash("position", new Vector3(hint.transform.position.x, hint.transform.position.y, hint.transform.position.z ), "time", 0.5f,"easetype", iTween.EaseType.easeOutExpo ));
		
		hint.GetComponent<HintButton>().ShowHint = false;
		 hint.GetComponent<HintButton>().anim = false;
	}
	
	/// <summary>
	/// Removes the object with the given name after 0.5s.
	/// </summary>
	public IEnumerator DestroyText(string name)
    {
       yield return new WaitForSeconds(0.5f);
       Destroy(GameObject.Find(name));
	}
	
	/// <summary>
	/// Clears win at once, shrinks the named window to 0.1 over 0.5s and then destroys it.
	/// </summary>
	public IEnumerator WinClose(string WinName)
    {
		hint.GetComponent<HintButton>().win = false;
		if(GameObject.Find(WinName)!=null)
		iTween.ScaleTo(GameObject.Find(WinName), iTween.Hash("x", 0.1f, "y", 0.1f, "z",0.1f, "time", 0.5f, "easetype",iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.5f);
		Destroy(GameObject.Find(WinName));
		
	}
}
