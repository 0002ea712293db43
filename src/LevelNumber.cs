using UnityEngine;

/// <summary>
/// Carried by each flower-shot prefab: the index of its flower.
/// </summary>
public class LevelNumber : MonoBehaviour {
	public int lvl;
}
