using UnityEngine;

/// <summary>
/// Animates a sprite sheet by shifting the material's texture offset each frame based on Time.time.
/// </summary>
public class AnimatedTextureUV : MonoBehaviour {
	public int colCount =  4;
	public int rowCount =  4;
	public int colNumber = 0;
	public int rowNumber = 0;
	public int totalCells = 4;
	public int fps = 10;
	public bool randomrow = false;
	public int RandomRange;
	private Vector2 offset;
	
	void Start()
	{
		if (randomrow)
		{		
			// Picks a starting row in [0, RandomRange); the upper bound is exclusive.
			rowNumber = Random.Range(0, RandomRange);
		}
		
	}
	
	
	
	void Update () {
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells,int fps){

		// Calculate index
		int index  = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % totalCells;
		
		// Size of every cell
		float sizeH = 1.0f / colCount;
		// With 4 columns and 4 rows each cell is 0.25 by 0.25 in UV space.
		float sizeV = 1.0f / rowCount;
		
		var uTextureScale = new Vector2 (sizeH , sizeV);
		// split into horizontal and vertical index
		int uIndex = index % colCount;
		// Cells advance left to right, then wrap to the next row; with colCount 4, index 5 gives
		// column 1, row 1.
		int vIndex = index / colCount;
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		
		float offset_x = ( uIndex + colNumber ) * uTextureScale.x ;
		// UV origin is at the bottom, so rows count down from the top; row 0 of a 4-row sheet
		// gives offset_y 0.75.
		float offset_y = 1.0f - uTextureScale.y - ( vIndex + rowNumber ) * uTextureScale.y;
		
		var uTextureOffset = new Vector2 (offset_x,offset_y);
		// Accessing renderer.material creates a per-object material instance, so other objects
		// sharing the sheet are unaffected.
		renderer.material.SetTextureOffset ("_MainTex", uTextureOffset);
		renderer.material.SetTextureScale ("_MainTex", uTextureScale);
		
	}
}
