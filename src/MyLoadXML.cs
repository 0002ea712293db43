/*
 * Start takes the file name from the "language" pref, defaulting it to lang_en, parses that XML
 * from StreamingAssets and keeps the children of the first page with id 0 in nodeList. OnGUI mutes
 * every AudioSource found when the application loses focus and unmutes them when focus returns.
 * SoundOff records the current state, so each switch runs once per focus change rather than on
 * every GUI call.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class MyLoadXML : MonoBehaviour {
	
	public XmlDocument xmldoc = new XmlDocument(); //xmldoc - Our xml file
	public XmlNodeList nodeList;

	private bool hasFocus = true;
	private bool SoundOff = false;
	
	public void Start () {
		if(PlayerPrefs.GetString("language") == string.Empty) {PlayerPrefs.SetString("language", "lang_en");}
		TextAsset textAssets = (TextAsset)Resources.Load(PlayerPrefs.GetString("language"), typeof(TextAsset));
		
		xmldoc.XmlResolver = null;
		// File name comes from the "language" pref; XmlResolver is null so external
		// entities are not fetched.
		xmldoc.LoadXml(File.ReadAllText(Application.streamingAssetsPath + "/" + PlayerPrefs.GetString("language") + ".xml"));
		XmlNode root = xmldoc.DocumentElement;
		// The XPath selects every page element with id 0 anywhere under the root; only the first
		// match is used.
		nodeList = root.SelectNodes("descendant::page[@id='0']");
		// If no page has id 0, nodeList[0] is null and this line throws.
		nodeList = nodeList[0].ChildNodes;
	}

	void OnGUI () {
        if (hasFocus) {
            if (SoundOff) {
                AudioSource[] audios = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
                   foreach (AudioSource audio in audios) {
                       audio.mute = false;
                   }
               SoundOff = false;
            }
        }else {
            if (!SoundOff) {
                AudioSource[] audios = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
                   foreach (AudioSource audio in audios) {
                       audio.mute = true;
                   }
               SoundOff = true;
           }
       }
	}	

	void OnApplicationFocus(bool focusStatus) {
       // Only stores the flag; OnGUI acts on it at its next call.
       hasFocus = focusStatus;
	}
}
