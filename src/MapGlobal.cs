/*
 * Holds inspector-set state for the map scene, with no behaviour of its own.
 */
using UnityEngine;

public class MapGlobal : MonoBehaviour {

	public bool win = false;
	public GameObject winlvl;
	
	public bool anim = false;

	public string LoadLeveName;
	public GameObject Button;



}
