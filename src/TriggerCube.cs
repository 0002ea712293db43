/*
 * Holds one public Point flag, false until changed in the Inspector or by other code.
 */
using UnityEngine;

public class TriggerCube : MonoBehaviour 
{
	public bool Point=false;
		
	
}
