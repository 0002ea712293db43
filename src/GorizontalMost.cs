using UnityEngine;

/// <summary>
/// The bridge junction: counts the sides filled so far and holds its four side triggers, which
/// MostUpDown compares and renames.
/// </summary>
public class GorizontalMost : MonoBehaviour {
	public int countcube;
	public GameObject colldown;
	public GameObject collup;
	public GameObject collleft;
	public GameObject collright;
}
