/*
 * Spawns a named prefab from Resources as a pop-up that fades and scales in over TimeScale
 * seconds, parented under MainInterface when that object exists.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour {

public static void WinCall(string PrefabName,int IDtext,Vector3 pos,Vector3 rotate,float TimeScale){



	GameObject MessageBox = Instantiate( Resources.Load("prefabs/"+PrefabName), new Vector3(pos.x,pos.y,pos.z),Quaternion.Euler(rotate.x,rotate.y,rotate.z) ) as GameObject;		
	
		MessageBox.name = PrefabName;

		foreach ( Transform child in MessageBox.transform)
		{
			// Alpha is forced to 0 at once so the later fade to 1 starts from invisible.
			iTween.ColorTo( child.gameObject, iTween.Hash("a",0f, "time",0f));
		}

		if(GameObject.Find("MainInterface") != null){
		MessageBox.transform.parent = GameObject.Find("MainInterface").transform;
		// When parented, the local height is fixed at 15 and pos.y is ignored.
		MessageBox.transform.localPosition = new Vector3(pos.x,15,pos.z);
		}

		foreach ( Transform child in MessageBox.transform)
		{

			iTween.ColorTo( child.gameObject, iTween.Hash("a",1f, "time",TimeScale));


		}
		
		iTween.ScaleTo(MessageBox,iTween.Hash("x",1, "y",1, "z",1,"time",TimeScale,"easetype",iTween.EaseType.easeOutQuad));
		
	}

}
