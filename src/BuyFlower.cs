/*
 * Runs a shop screen: the object set as main fills the price labels from saved strings, and each
 * purchase button plays a squash-and-spring animation when clicked. Every copy reads and writes
 * the buy flag on main, not its own, so that flag works as one shared lock that blocks further
 * clicks until buttonOn clears it a second later.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;

public class BuyFlower : MonoBehaviour {
	
	public GameObject TextPrice;
	public bool buy = false;
	public GameObject main = null;

	void  Awake (){

		// Only main fills the labels; a missing key reads as an empty string, so that label shows
		// just "p.".
		if(gameObject == main){
			GameObject.Find ("4k_price").GetComponent<TextMesh>().text = PlayerPrefs.GetString("4k")+"p.";
			GameObject.Find ("10k_price").GetComponent<TextMesh>().text = PlayerPrefs.GetString("10k")+"p.";
			GameObject.Find ("25k_price").GetComponent<TextMesh>().text = PlayerPrefs.GetString("25k")+"p.";
			GameObject.Find ("55k_price").GetComponent<TextMesh>().text = PlayerPrefs.GetString("55k")+"p.";
			GameObject.Find ("skips_price").GetComponent<TextMesh>().text = PlayerPrefs.GetString("skips")+"p.";

			
			Invoke("LoaderOff",3);
			Debug.Log("LoaderOn");
	
		}
	}


	void  LoaderOff (){
		Debug.Log("LoaderOFF");
	}


	/// <summary>
	/// Returns up to 80 characters of the body on a 2xx status, else an empty string, also on any
	/// exception.
	/// </summary>
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		try
		{
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			{
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						// All 80 slots are appended, so unread slots add '\0' characters.
						char[] cs = new char[80];
						reader.Read(cs, 0, cs.Length);
						foreach (char ch in cs)
						{
							html += ch;
						}
					}
				}
			}
		}
		catch
		{
			return string.Empty;
		}
		return html;
		
	}

	void  OnMouseDown (){

		// The check reads the shared flag on main, so one accepted click blocks every button until
		// the flag is cleared.
		if(!main.GetComponent<BuyFlower>().buy){

		if(name == "sohp_4k"){
			
			// Shrinks to 0.8 over 0.3 s; the second tween, delayed 0.3 s, springs back to full
			// size.
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.8f, "y",0.8f, "z",0.8f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(gameObject,iTween.Hash("x",1f, "y",1f, "z",1f,"delay",0.3f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));

			main.GetComponent<BuyFlower>().buy = true;


		}
		
		if(name == "sohp_10k"){
			
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.8f, "y",0.8f, "z",0.8f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(gameObject,iTween.Hash("x",1f, "y",1f, "z",1f,"delay",0.3f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));

			main.GetComponent<BuyFlower>().buy = true;

		}
		
		if(name == "sohp_25k"){
			
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.8f, "y",0.8f, "z",0.8f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(gameObject,iTween.Hash("x",1f, "y",1f, "z",1f,"delay",0.3f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));

			main.GetComponent<BuyFlower>().buy = true;

		}
		
		if(name == "sohp_55k"){
			
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.8f, "y",0.8f, "z",0.8f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(gameObject,iTween.Hash("x",1f, "y",1f, "z",1f,"delay",0.3f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));

			main.GetComponent<BuyFlower>().buy = true;

		}
		
		if(name == "sohp_5skils"){
			
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.8f, "y",0.8f, "z",0.8f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(gameObject,iTween.Hash("x",1f, "y",1f, "z",1f,"delay",0.3f,"time",0.3f,"easetype",iTween.EaseType.easeOutElastic));

			main.GetComponent<BuyFlower>().buy = true;

		}


			// Sent on any accepted click, even if no name above matched; buttonOn then clears the
			// lock.
			main.GetComponent<BuyFlower>().SendMessage("buttonOn");
		}




		Debug.Log("Connect");

	}

	/// <summary>
	/// Clears main's buy flag after one second, reopening every button.
	/// </summary>
	public IEnumerator buttonOn(){
		
		yield return new WaitForSeconds(1);
		
		main.GetComponent<BuyFlower>().buy = false;
		
	}

}
