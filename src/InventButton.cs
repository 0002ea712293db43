using UnityEngine;

/// <summary>
/// The inventory button "but_invent": a tap slides "GamePanel" into view or back out.
/// </summary>
public class InventButton : MonoBehaviour {
	public GameObject panel;
	public Vector3 showpos;
	public bool open;
	private Vector3 hidepos;

	void Start () {
		panel = GameObject.Find("GamePanel");
		// The panel starts out of view; that is where PanelUp puts it back.
		hidepos = panel.transform.position;
		open = false;
	}

	void OnMouseDown () {
		if(open){
			PanelUp();
		}else{
			PanelDown();
		}
	}

	public void PanelDown () {
		open = true;
		iTween.MoveTo(panel, iTween.Hash("position", showpos, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	public void PanelUp () {
		if(open){
			open = false;
			iTween.MoveTo(panel, iTween.Hash("position", hidepos, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
		}
	}
}
