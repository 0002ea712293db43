/*
 * Turns a level's text list of cell-index sequences into on-board hint markers, and records
 * finished sequences. LevelLoadFile parses the text cached in readText into rows, picks the first
 * row whose opening entries equal the first countobject entries of m, and spawns hint prefabs over
 * the next cells of that row in objects. WriteToFile turns m into the same row form and counts it
 * as a new variation or a new row, using PlayerPrefs keys built from the scene name. New rows are
 * also appended to the file at path.
 */
using UnityEngine;
using System.IO;
using System;

public class CreateFile : MonoBehaviour {
	/// <summary>
	/// Start writes the scene name as this file's first line when the file is absent; WriteToFile
	/// appends one row per sequence the level text lacks.
	/// </summary>
	public string path="c:\\lvl.txt";
	/// <summary>
	/// One cell index into objects per move, sized cubes in Start. LevelLoadFile compares its first
	/// countobject entries with each level row.
	/// </summary>
	public int[] m;

	/// <summary>
	/// Cells are indexed row-major with col cells per row, so ±col is one row up or down and ±1 is
	/// one cell sideways. Hint placement expects every referenced cell to carry DestroyOzer.
	/// </summary>
	public GameObject[] objects;
	public string[] mstr;
	public int[,] mtext;
	public int col;
	public int line;
	public string arr;
	TextAsset levelAsset;
	string readText;
	string s;
	string[] leveltxt;

	public string LevelFile;
	/// <summary>
	/// Cells left out of every solution row. Example: col=4, line=3, obstace=2 gives cubes=10,
	/// which is the length of m and of each level row.
	/// </summary>
	public int obstace;
	public GameObject global;
	public int cubes;
		// Use this for initialization
	void Start () {
		renderer.enabled=false;
		GetComponent<BoxCollider>().enabled=false;
		leveltxt=new string[20];
		objects=new GameObject[col*line];
		cubes=col*line-obstace;
		m=new int[col*line-obstace];

		// LevelLoadFile reads Global.countobject through global, so a GLOBAL object must exist
		// before hints are asked for.
		if(GameObject.Find("GLOBAL")!=null)
		{
			global=GameObject.Find("GLOBAL");
		}

		if(File.Exists(path)==false)
		{
			string  lvl=Application.loadedLevelName+Environment.NewLine;
			File.WriteAllText(path,lvl);
		}
	}

	void OnGUI()
	{
	}
	/// <summary>
	/// Uses whatever readText already holds, so ShowHint or WriteToFile must have loaded the level
	/// text first. A click asks for three hint steps.
	/// </summary>
	void OnMouseDown()
	{
		LevelLoadFile(3);

	}



	/// <summary>
	/// Loads the TextAsset named after the current scene from the levels folder under Resources
	/// into readText, then places count hint steps. The empty-text check only logs, and
	/// LevelLoadFile still runs.
	/// </summary>
	void ShowHint(int count)
	{
		levelAsset=(TextAsset)Resources.Load("levels/"+Application.loadedLevelName, typeof(TextAsset));
		readText=levelAsset.text;
		if(readText==string.Empty)
		{
			Debug.LogError("ERROR LOAD FILE");
		}
		Debug.LogError(readText);
		LevelLoadFile(count);
	}
	
	/// <summary>
	/// Order of work: parse the rows into lvl, pick a row, set the hint button, clear old markers,
	/// mark the next cells, add in-between markers when a reka object exists, then mark leftover
	/// cells when a kamen object exists.
	/// </summary>
	void LevelLoadFile(int count)
	{

		int j=0;
		// levels_rows only supplies the row count. The values come from levels_objects, which
		// splits on both separators, so all rows form one flat token list.
		string[] levels_rows=readText.Split(new string[]{"\n"},StringSplitOptions.RemoveEmptyEntries);
		string[] levels_objects=readText.Split(new string[]{"|","\n"},StringSplitOptions.RemoveEmptyEntries);
		string str="";


		// Each row must hold exactly cubes numbers, because the fill reads rows*cubes tokens in
		// order. Example: cubes=3 and text 4|5|6|\n7|8|9| give lvl[0]={4,5,6} and lvl[1]={7,8,9}.
		int[,] lvl=new int[levels_rows.Length,cubes];
	
		int j2=0;
		int i2=0;
		//DIVIDE CONTENT OF THE FILE ON THE 2-D ARRAY
		for(int i=0;i<levels_rows.Length*cubes;i++)
		{
			lvl[i2,j2]=Convert.ToInt32(levels_objects[i]);
			j2++;
			if(j2==cubes)
			{
				j2=0;
				i2++;
			}
		}
		// FIND THE COINCIDENCE OF THE MOVES
		int mycount=-1;
		// mycount ends as the chosen row or -1. With no moves made it starts at 0, the inner loop
		// never runs and nothing sets it to 1, so row 0 is chosen.
		if(global.GetComponent<Global>().countobject==0)
		{
			mycount=0;
		}
		// A mismatch sets -1 and jumps ar to the end. Example: countobject=2 and m starting 7,3.
		// Row 7,4,… fails at the second entry, and row 7,3,… matches, so mycount becomes 1 and the
		// outer loop stops.
		for(int i=0;i<levels_rows.Length;i++)
		{
			for(int ar=0;ar<global.GetComponent<Global>().countobject;ar++)
			{
			if(m[ar]==lvl[i,ar])
			{
				mycount=1;
			}
			else
			{
				mycount=-1;
				if(global.GetComponent<Global>().countobject>0)
				{
					ar=global.GetComponent<Global>().countobject;
				}
			}

			
			}

			if(mycount==1)
			{

				mycount=i;
				i=levels_rows.Length;
			}
		
		}
		if(mycount==-1)
		{
			Debug.Log( "Совпадений нет");	
			GameObject.Find("hint").GetComponent<HintButton>().DontHint=true;
		}
		else
		{
			Debug.Log("Совпадение "+mycount);
			GameObject.Find("hint").GetComponent<HintButton>().DontHint=false;
		}

		// Every earlier marker was renamed ObjectHint, so this sweep removes the previous hints.
		// The list is gathered before any new marker exists, so the new ones are not swept.
		foreach (GameObject o in FindObjectsOfType(typeof(GameObject))as GameObject[])
		{
			if(o.name=="ObjectHint")
			{
				Destroy(o);
			}
		}
		int toend=0;
		bool kamen=false;
		if(mycount!=-1)
		{
			// cnt bounds the next-move markers, the in-between pairs (cnt-1 of them) and the
			// number of kamen markers below.
			int cnt=count;

			// Near the end of the solution, cnt is reduced so countobject+step stays below cubes.
			// Two moves left gives 2, because the second check overrides the first. One move left
			// gives 1.
			if(global.GetComponent<Global>().countobject==cubes-2)
			{
				cnt=3;
			}
			if(global.GetComponent<Global>().countobject==cubes-2)
			{
				cnt=2;
			}
			if(global.GetComponent<Global>().countobject==cubes-1)
			{
				cnt=1;
			}
			// Hint prefab step marks the step-th upcoming move, and is attached to that cell and
			// recorded in its DestroyOzer.
			for(int step=0;step<cnt;step++)
			{
				// The marker sits at height 11 over the x and z of the cell found at position
				// countobject+step of the chosen row.
				GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+step.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+step]].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+step]].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
				hint.name="ObjectHint";
				hint.transform.parent=objects[lvl[mycount,global.GetComponent<Global>().countobject+step]].transform;
				objects[lvl[mycount,global.GetComponent<Global>().countobject+step]].GetComponent<DestroyOzer>().hints=hint;
				hint.particleSystem.Play();
			}

			// Pairs of consecutive upcoming moves that are two cells apart in a line, or one cell
			// apart diagonally, get an extra marker on a cell between them, using the earlier
			// move's prefab number i. These markers are not parented to the cell, and their
			// particles are not started.
			if(GameObject.Find("reka")!=null)
			{
				for(int i=0;i<cnt-1;i++)
				{
					Debug.Log("-----------|"+(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]).ToString());

					Debug.Log(""+lvl[mycount,global.GetComponent<Global>().countobject+i]+"||"+lvl[mycount,global.GetComponent<Global>().countobject+i+1]);
					if(global.GetComponent<Global>().countobject+i<global.GetComponent<Global>().needobject-1)
					{

					// d is the current cell minus the next one. d=2*col means the next cell is two
					// rows up, so current-col, the cell between, is marked. The next three checks
					// handle two down, two right and two left the same way. Example: col=5 and
					// cells 17 then 7 give d=10, which marks cell 12.
					if(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]==col*2)
						{
						GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
						hint.name="ObjectHint";
						objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].GetComponent<DestroyOzer>().hints=hint;
						}
					if(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]==-(col*2))
						{
						GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
						hint.name="ObjectHint";
						objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].GetComponent<DestroyOzer>().hints=hint;
						}
					if(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]==-2)
						{
						GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
						hint.name="ObjectHint";
						objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].GetComponent<DestroyOzer>().hints=hint;
						}
					if(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]==2)
						{
						GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
						hint.name="ObjectHint";
						objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].GetComponent<DestroyOzer>().hints=hint;
						}
					// The next cell is one row down and one left. The cell below is used only when
					// it exists, its Cube is false and it has no marker; otherwise the left cell
					// is marked.
					if(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]==-(col-1))
						{
						if(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col]==null)
							{
							GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
							hint.name="ObjectHint";
							objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].GetComponent<DestroyOzer>().hints=hint;
							}

					else if(
					       objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col]!=null && 
					        objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].GetComponent<DestroyOzer>().Cube==false && 
					        objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].GetComponent<DestroyOzer>().hints==null)
							{
									Debug.Log(lvl[mycount,global.GetComponent<Global>().countobject+i]+"-"+lvl[mycount,global.GetComponent<Global>().countobject+i+1]+"="+(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]).ToString());
							GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
							hint.name="ObjectHint";
							objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].GetComponent<DestroyOzer>().hints=hint;
							}
						else
							{
							GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
							hint.name="ObjectHint";
							objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].GetComponent<DestroyOzer>().hints=hint;
							}

						}
					// Down-right diagonal: the cell below is preferred under the same three
					// conditions, otherwise the right cell is marked.
					if(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]==-(col+1))
						{
						 if(
						         objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col]!=null &&
			                    objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].GetComponent<DestroyOzer>().Cube==false && 
						        objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].GetComponent<DestroyOzer>().hints==null)
						
						{
							GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
							hint.name="ObjectHint";
							objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+col].GetComponent<DestroyOzer>().hints=hint;
						}
						else
						{
							GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
							hint.name="ObjectHint";
							objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].GetComponent<DestroyOzer>().hints=hint;
						
						}
	}
						// Up-right diagonal: the code tries the right cell, then the cell above,
						// each needing an object with Cube false and no marker. If neither
						// qualifies, nothing is marked.
						if(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]==(col-1))
						{
							if(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1]!=null && 
							   objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].GetComponent<DestroyOzer>().Cube==false && 
							   objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].GetComponent<DestroyOzer>().hints==null)
							{
							GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
							hint.name="ObjectHint";
							objects[lvl[mycount,global.GetComponent<Global>().countobject+i]+1].GetComponent<DestroyOzer>().hints=hint;
							}
							else if(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col]!=null && 
							        objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].GetComponent<DestroyOzer>().Cube==false && 
							        objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].GetComponent<DestroyOzer>().hints==null)
							{
								GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
								hint.name="ObjectHint";
								objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].GetComponent<DestroyOzer>().hints=hint;
							}
						}
						// Up-left diagonal: the left cell needs only an object and no marker, with
						// no Cube check. The cell above is the fallback under all three
						// conditions.
						if(lvl[mycount,global.GetComponent<Global>().countobject+i]-lvl[mycount,global.GetComponent<Global>().countobject+i+1]==(col+1))
						{
							if(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1]!=null && objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].GetComponent<DestroyOzer>().hints==null)
							{
								Debug.Log("ss");
							GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
							hint.name="ObjectHint";
							objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-1].GetComponent<DestroyOzer>().hints=hint;
							}
							else if(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col]!=null && objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].GetComponent<DestroyOzer>().Cube==false && objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].GetComponent<DestroyOzer>().hints==null)
							{
							GameObject hint=Instantiate(Resources.Load("prefabs/Hint"+i.ToString()),new Vector3(objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].transform.position.x,11,objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
							hint.name="ObjectHint";
							objects[lvl[mycount,global.GetComponent<Global>().countobject+i]-col].GetComponent<DestroyOzer>().hints=hint;
							}
							

						}

					}
				}
			}
			// Collects every cell index not listed in the chosen row. Example: with 12 cells and a
			// row listing 10 distinct cells, 2 remain, matching obstace.
			int[] normallcube=new int[obstace];
			int ncount=0;
			bool used=false;
			#region TRY HARD EVENT FOUND NORMAL CUBES!!!!
			Debug.Log("CUBES="+normallcube.Length);
			for(int i=0;i<objects.Length;i++)
			{
				for(int k=0;k<m.Length;k++)
				{
					used=false;
					if(i==lvl[mycount,k])
					{
						used=true;
						k=m.Length;
					}
				}
				if(!used)
				{
					normallcube[ncount]=i;
					ncount++;
				}
			}
			bool kamenFound=false;
		foreach(GameObject o in FindObjectsOfType(typeof(GameObject))as GameObject[])
		{
			if(o.name=="kamen")
			{
				kamenFound=true;
			}
		}
			if(kamenFound)
			{
			// Leftover cells get a Hint_kamen marker in index order, up to cnt of them. Cells are
			// skipped when null, when their local z is 6 or when their DestroyOzer.reka is set.
			for(int idx=0;idx<normallcube.Length;idx++)
			{
				if(cnt>0 && objects[normallcube[idx]]!=null)
				{
						if(objects[normallcube[idx]].transform.localPosition.z!=6 && objects[normallcube[idx]].GetComponent<DestroyOzer>().reka==false)
						{
							cnt=cnt-1;
							GameObject hint=Instantiate(Resources.Load("prefabs/Hint_kamen"),new Vector3(objects[normallcube[idx]].transform.position.x,11,objects[normallcube[idx]].transform.position.z),Quaternion.Euler(0,0,0))as GameObject;
							hint.name="ObjectHint";
							Debug.Log(normallcube[idx]);
							hint.transform.parent=objects[normallcube[idx]].transform;
							objects[normallcube[idx]].GetComponent<DestroyOzer>().hints_kamen=hint;
							
							hint.particleSystem.Play();
						}
				}
			}
		}

			#endregion
		}

	}
	/// <summary>
	/// Reloads the level text, serializes m into arr as index|index|…, then records it in two
	/// places. The first is PlayerPrefs under the scene name plus wons, raising the variation
	/// counter if arr was not stored there. The second is the file at path, appending a row and
	/// raising the new counter if the level text lacks it.
	/// </summary>
	void WriteToFile()
	{
		levelAsset=(TextAsset)Resources.Load("levels/"+Application.loadedLevelName, typeof(TextAsset));
		readText=levelAsset.text;

		string writeplay=PlayerPrefs.GetString(Application.loadedLevelName+"wons");
		int j=0;
		
		string[] levels_rows=readText.Split(new string[]{"\n",string.Empty},StringSplitOptions.RemoveEmptyEntries);
		string[] levels_objects=readText.Split(new string[]{"|","\n"},StringSplitOptions.RemoveEmptyEntries);
		
		string[] wons_rows=writeplay.Split(new string[]{"\n",string.Empty},StringSplitOptions.RemoveEmptyEntries);
		string[] wons_object=writeplay.Split(new string[]{"|","\n"},StringSplitOptions.RemoveEmptyEntries);
		
		for(int i=0;i<m.Length;i++)
			arr=arr+m[i].ToString()+"|";

		bool writereadtxt=false;
		bool writeup=false;
		bool writereadtxtnum=false;
		// The record is appended before the duplicate check, but wons_rows was split from the
		// value read earlier, so the check only sees previous records and a repeat never matches
		// itself.
		PlayerPrefs.SetString(Application.loadedLevelName+"wons",PlayerPrefs.GetString(Application.loadedLevelName+"wons")+"\n"+arr);
		for(int i=0;i<wons_rows.Length;i++)
		{
			if(wons_rows[i]!=null)
			{
				if(wons_rows[i].Equals(arr))
				{
					writereadtxtnum=true;
					i=wons_rows.Length+1;
				}	
			}
		}
		
		if(writereadtxtnum==false)
		{
			Debug.LogWarning("SAVE");
			PlayerPrefs.SetInt(Application.loadedLevelName+"variation",PlayerPrefs.GetInt(Application.loadedLevelName+"variation")+1);
		}





		for(int i=0;i<levels_rows.Length;i++)
		{
			Debug.Log(levels_rows[i]+"--leveltxt");
			Debug.Log(arr+"--arr");
			if(levels_rows[i]!=null)
			{
				// A row matches only when it equals arr exactly, including the trailing |.
				if(levels_rows[i].Equals(arr))
				{
					writereadtxt=true;
					i=levels_rows.Length+1;
					Debug.LogError("TEXT TRUE"+writeup);
				}	
			}
		}

		if(writereadtxt==false)
		{
		Debug.LogWarning("SAVE");

			string lvl=arr+Environment.NewLine;
			PlayerPrefs.SetInt(Application.loadedLevelName+"new",PlayerPrefs.GetInt(Application.loadedLevelName+"new")+1);
		// The row goes to the file at path. The Resources asset that readText is loaded from is
		// not changed.
		File.AppendAllText(path,lvl);
		}

	}


}
