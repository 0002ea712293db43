/*
 * Scrolls the texture sideways each frame by count units per second, keeping vertical offset zero.
 */
using UnityEngine;

public class OffsetTile : MonoBehaviour {
	public float count;
	void Start ()
	{
		
	}

	void Update () 
	{
		gameObject.renderer.material.mainTextureOffset = new Vector2(gameObject.renderer.material.mainTextureOffset.x + count * Time.deltaTime,0f);
	}
}
