using UnityEngine;
using System.Collections;

/// <summary>
/// Fills a TextMesh or UI Text from an XML node, either at once or one character at a time,
/// optionally followed by a saved integer.
/// </summary>
public class TextLoad : MonoBehaviour {
	public int Number;
	public bool oneChart;
	public bool RandomText;
	public int[] Arraytext;
	public bool norender;
	public bool PlusePrefs;
	public string PlusePrefsStr;
	string str;
	// Use this for initialization
	void Start () {
		if (norender) {
			renderer.enabled = false;
		}
		StartCoroutine(loadtext());

	}
	public IEnumerator loadtext() {
		// A UI Text takes priority; without one a TextMesh must be on the object, or this throws.
		if(gameObject.GetComponent<UnityEngine.UI.Text>()==null){
			gameObject.GetComponent<TextMesh>().text =string.Empty;
		}else{
			gameObject.GetComponent<UnityEngine.UI.Text>().text =string.Empty;
		}
		// The short wait gives MyLoadXML on the main camera time to fill nodeList before it is
		// read.
		yield return new WaitForSeconds(0.1f);
		// With RandomText, str is one of the Arraytext entries; Random.Range with ints excludes
		// the upper bound, so every entry can be picked.
		if(!RandomText){
			str = Camera.main.GetComponent<MyLoadXML>().nodeList[Number].InnerText; //записываем текст с панельки
		}else{
			str = Camera.main.GetComponent<MyLoadXML>().nodeList[Arraytext[Random.Range(0,Arraytext.Length)]].InnerText; //записываем текст с панельки
		}
		if(oneChart){
			for(int i = 0; i < str.Length; i++){ //по одному вылетающие в строку буквы
				yield return new WaitForSeconds(0.07f);
				if(!PlusePrefs){
					if(gameObject.GetComponent<UnityEngine.UI.Text>()==null){
						gameObject.GetComponent<TextMesh>().text =gameObject.GetComponent<TextMesh>().text + str[i];
					}else{
						gameObject.GetComponent<UnityEngine.UI.Text>().text =gameObject.GetComponent<UnityEngine.UI.Text>().text + str[i];
					}
				    //текст плюс буквы
				}else{
					if(gameObject.GetComponent<UnityEngine.UI.Text>()==null){
						// The saved value follows the last character, so "ab" with a stored 5 shows "ab5".
						gameObject.GetComponent<TextMesh>().text =gameObject.GetComponent<TextMesh>().text +str[i]+(i+1 < str.Length ? "" : PlayerPrefs.GetInt(PlusePrefsStr).ToString()); //текст плюс буквы
					}else{
						gameObject.GetComponent<UnityEngine.UI.Text>().text =gameObject.GetComponent<UnityEngine.UI.Text>().text +str[i]+(i+1 < str.Length ? "" : PlayerPrefs.GetInt(PlusePrefsStr).ToString()); //текст плюс буквы
					}
				}
			}
		}else{
			if(!PlusePrefs){
				if(gameObject.GetComponent<UnityEngine.UI.Text>()==null){
					gameObject.GetComponent<TextMesh>().text =str; //сразу пишем текст
				}else{
					gameObject.GetComponent<UnityEngine.UI.Text>().text =str;
				}
			}else{
				if(gameObject.GetComponent<UnityEngine.UI.Text>()==null){
					gameObject.GetComponent<TextMesh>().text =str+PlayerPrefs.GetInt(PlusePrefsStr); //текст плюс буквы
				}else{
					gameObject.GetComponent<UnityEngine.UI.Text>().text =str+PlayerPrefs.GetInt(PlusePrefsStr); //текст плюс буквы
				}
			}
		}
		if(RandomText){
			if(gameObject.GetComponent<UnityEngine.UI.Text>()==null){
				gameObject.GetComponent<TextMesh>().text =str;
			}else{
				gameObject.GetComponent<UnityEngine.UI.Text>().text =str;
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
