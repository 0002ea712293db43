using UnityEngine;

/// <summary>
/// The inventory panel "GamePanel": day flowers, or night ones where GLOBAL is a night level.
/// </summary>
public class PanelInventar : MonoBehaviour {
	public bool day = true;

	void Start () {
		day = !GameObject.Find("GLOBAL").GetComponent<Global>().night;
	}

	// Opens the panel to show the flower just won.
	void ShowNextFlower () {
		GameObject.Find("but_invent").GetComponent<InventButton>().PanelDown();
	}
}
