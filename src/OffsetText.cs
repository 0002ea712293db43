/*
 * Once at start, sets the material's texture scale and offset to frame one cell of a colCount by
 * rowCount grid, then stores that offset.
 */
using UnityEngine;

public class OffsetText : MonoBehaviour 
{
	public float sizeX;
	public float sizeY;
	public float col;
	public float row;
	public Vector2 offset;
	public int colCount = 4;
	public int rowCount = 8;
	
	void Start () 
	{
		Offset ();
		offset = gameObject.renderer.material.mainTextureOffset;
	}
	
	void Offset()
	{
		float szX = sizeX/1000 / colCount;
		float szY = sizeY/1000 / rowCount*2;
		
		// col and row start at 1: with colCount 4, col 1 gives offset 0 and col 3 gives 0.5.
		float colOfs = 1f/colCount * col - 1f/colCount;
		float rowOfs = 1f/rowCount * row - 1f/rowCount;
		
		gameObject.renderer.material.mainTextureScale = new Vector2 (szX , szY);
		gameObject.renderer.material.mainTextureOffset = new Vector2 (colOfs , rowOfs);
	}
}
