/*
 * Static settings shared by other scripts: a sound flag that starts true and a count that starts
 * at 10000.
 */
using UnityEngine;

public class Consts : MonoBehaviour {
	public static bool sound=true;
	public static int CountFlowerForNextLevel=10000;
}
