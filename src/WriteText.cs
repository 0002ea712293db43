/*
 * While the object is enabled on the Windows editor or player, typed characters are appended to s,
 * backspace removes the last one, and the result is shown in ObjText.
 */
using UnityEngine;
using UnityEngine.UI;
public class WriteText : MonoBehaviour {
	public bool write;
	public Text ObjText;
	public string s;
	void OnEnable(){
		write = true;
	}
	void OnDisable(){
		write = false;
	}

	void Update () {
		if(!Input.GetKey(KeyCode.Return)){
			if(Input.GetKey("enter")){}}
		if(write){
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer){
			foreach(char c in Input.inputString){
				if(c == "\b"[0]){
					
					if(s.Length!=0)s=s.Substring (0,s.Length-1);
				}else{s += c;}
				// A newline is added once for each character read in a frame while Return or enter
				// is held.
				if(Input.GetKey(KeyCode.Return)!=false || Input.GetKey("enter")!=false){s += "\n";}
				}
			ObjText.text = s;
		}
	}}
}
