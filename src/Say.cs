/*
 * Both ShowSay overloads read and parse an XML file from StreamingAssets on every call and return
 * the text of one child of its first page with id 0. The first takes the file name from the
 * "language" pref, the second from its argument.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class Say : MonoBehaviour {
	public static string lng;
	
	/// <summary>
	/// Reads the file the "language" pref names, entry LevelNumber of page id 0; an index past
	/// the end throws.
	/// </summary>
	public static string ShowSay (int LevelNumber) {

		if(PlayerPrefs.GetString("language") == string.Empty) {PlayerPrefs.SetString("language", "lang_en");}

			XmlDocument xmldoc = new XmlDocument();
			xmldoc.XmlResolver = null;
			
			xmldoc.LoadXml(File.ReadAllText(Application.streamingAssetsPath + "/" + PlayerPrefs.GetString("language") + ".xml"));
			XmlNodeList nodeList;
			XmlNode root = xmldoc.DocumentElement;
			nodeList = root.SelectNodes("descendant::page[@id='0']");
			
			nodeList = nodeList[0].ChildNodes;
			return nodeList[LevelNumber].InnerText;
		}
	
	/// <summary>
	/// Unlike the overload above, this leaves the language pref untouched; ".xml" is appended, so
	/// filename is given without the extension. LevelNumber 2 returns the third child's text.
	/// </summary>
	public static string ShowSay (int LevelNumber, string filename) {
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		
		xmldoc.LoadXml(File.ReadAllText(Application.streamingAssetsPath + "/" + filename + ".xml"));
		XmlNodeList nodeList;
		XmlNode root = xmldoc.DocumentElement;
		nodeList = root.SelectNodes("descendant::page[@id='0']");
		
		nodeList = nodeList[0].ChildNodes;
		return nodeList[LevelNumber].InnerText;
	}
}
