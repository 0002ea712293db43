/*
 * Searches for a route over the grid m by walking from the cell holding 5. Each step tries the
 * current direction and turns through a fixed order when the cell ahead holds a listed value, then
 * moves the 5 forward and records an arrow in steps. When all four neighbours hold listed values,
 * the walk restores m from mstart and restarts from the first cell with the next starting
 * direction, up to eight times. Reaching countbox moves sets win, and PrintPole logs the grid.
 */
using UnityEngine;
using System.Collections;

public class Hint : MonoBehaviour {
	public int[] m;
	public int[] StepCountPoint;
	public int[] numstep;
	public GameObject[] mobj;
	public int[] advanteg;
	public int[] mstart;
	public string[] steps;
	public int line;
	public int col;
	public string arr;
	public string arrsteps;
	public bool win;
	public bool lose;
	public int countbox;
	private int a;
	public int num;
	private int point;
	private int step;
	private int j;
	private int[] copym;
	private int up;
	private int down;
	private int left;
	private int right;
	private int countstep;
	private int loses;
	private bool printwin;
	private int firspoint;
	private int num2;
	private int step2;
	/// <summary>
	/// With moves already made the search starts at once; otherwise it runs after ChekHint's
	/// one-second wait.
	/// </summary>
	void OnMouseDown()
	{
		if(GameObject.Find("GLOBAL").GetComponent<Global>().countobject>0)
		{
			GoStepChek();

		}
		else
		{
			StartCoroutine(ChekHint());
		}
	
	}
	
	// Use this for initialization
	void Start () {
		StepCountPoint=new int[col*line];
		numstep=new int[2];
		steps=new string[col*line];
		mstart=new int[col*line];
		copym=new int[col*line];
		mobj=new GameObject[col*line];
		advanteg=new int[col*line];
		// Direction codes: 1 moves +col (drawn v), 2 moves +1 (>), 3 moves -1 (<) and 4 moves -col
		// (ʌ).
		step=1;

		// Every cell starts as 1. GoStepChek and ChekHint overwrite this with a copy of m before solving.
		for(int i=0;i<m.Length;i++)
		{
			mstart[i]=1;
		}


		numstep[0]=step;
		numstep[1]=0;
	}

/// <summary>
/// The one-second wait comes before the start cell is read. The start is the cell of m marked 5.
/// </summary>
public	IEnumerator ChekHint()
	{
		yield return new WaitForSeconds(1);
		for(int i=0;i<m.Length;i++)
		{
			mstart[i]=m[i];
			if(m[i]==5)
			{
				firspoint=i;
				point=i;
			}
		}

		GoStep(0,0);
	}

	void GoStepChek()
	{

		for(int i=0;i<m.Length;i++)
		{
			mstart[i]=m[i];
			if(m[i]==5)
			{
				firspoint=i;
				point=i;
			}
		}
		GoStep(0,0);
	}

	
	void GoStep(int numm,int stepp)
	{
		a=step;
		if(num2==num-1)
		{
			if(step2==1)
			a=2;
			if(step2==4)
			a=1;
			if(step2==2)
			a=3;
			if(step2==3)
			a=4;

		}


		if(a==1)
		{
			a=col;
		}
		
		if(a==4)
		{
			a=-col;
		}


		
		if(a==2)
		{
			a=1;
		}
		
		if(a==3)
		{
			a=-1;
		}


		// When the cell ahead holds a listed value, the direction turns col→1→-1→-col→col. The
		// checks run in sequence, so one call can turn several times, but the final turn back to
		// col is not rechecked.
		if(a==col)
		{
			if(m[point+a]==1 || m[point+a]==11 || m[point+a]==6)
			{
					a=1;
					step=2;
			}
		}
		
		if(a==1)
		{
			if(m[point+a]==1 || m[point+a]==2 || m[point+a]==7)
			{
					a=-1;
					step=3;
			}

		}
		if(a==-1)
		{
			if(m[point+a]==1 || m[point+a]==4 || m[point+a]==7)
			{
					a=-col;
					step=4;
			}
		}



		if(a==-col)
		{
			if(m[point+a]==1 || m[point+a]==6 || m[point+a]==11)
			{

					a=col;
					step=1;
			}
		}

		if(m[point+a]!=1)
			{
				m[point]=1;
				if(a==-col)
				{
					steps[point+a]="ʌ";
				}
				if(a==col)
				{
					steps[point+a]="v";
				}
				if(a==1)
				{
					steps[point+a]=">";
				}
				if(a==-1)
				{
					steps[point+a]="<";
				}
				
				m[point+a]=5;
				StepCountPoint[point+a]=StepCountPoint[point+a]+1;
				num=num+1;
				if(num==countbox)
				{
					win=true;
				}

				point=point+a;
			}
			
			
			#region now
		
		if(m[point+col]==1 || m[point+col]==11 || m[point+col]==6)
		{
			down=1;
			
		}
		else
		{
			down=0;
		}
		
		if(m[point-col]==1 || m[point-col]==6 || m[point-col]==11)
		{
			up=1;
		} 
		else
		{
			up=0;
		}
		
		if(m[point+1]==1 || m[point+1]==2 || m[point+1]==7)
		{
			right=1;
		}
		else
		{
			right=0;
		}
		if(m[point-1]==1 || m[point-1]==4 || m[point-1]==7)
		{
			left=1;
		}
		else
		{
			left=0;
		}
		
		if(up+left+right+down==4)
		{
			lose=true;
		}
#endregion
	
		
		// countstep caps one attempt's recursion at about col*line calls, and it is reset to 0 on
		// a restart.
		if(win==false && lose==false && countstep<=col*line)
		{

			countstep=countstep+1;
			GoStep(0,0);
			if(countstep==col*line)
			{
				PrintPole(col);
			}
		}
		

		if(win==false && lose==true)
		{
		int n=num;
		int s=step;
			PrintPole(col);

			countstep=0;

			point=firspoint;
			lose=false;
			Debug.Log("++++++++++++++++++++++++++Lose: "+loses);
			num=0;
			loses=loses+1;

			// The starting direction advances to 2, then 3, then wraps to 1 where it would reach
			// 4, and numstep[1] counts the wraps.
			numstep[0]=numstep[0]+1;
			step=numstep[0];
			if(numstep[0]==4)
			{
				step=1;
				numstep[1]=numstep[1]+1;
				numstep[0]=1;

			}
			for(int i=0;i<m.Length;i++)
			{
				m[i]=mstart[i];
				steps[i]=null;
			}


			if(loses<8 && win==false)
			{
				GoStep(n,s);
			}

		}





		if(win==true && printwin==false)
		{
			printwin=true;
			PrintPole(col);
		}
	}


	/// <summary>
	/// Example: mycol=3 ends the rows after cells 2, 5 and 8. Empty steps entries become * and stay
	/// so afterwards.
	/// </summary>
	void PrintPole(int mycol)
	{
		int rowEnd=mycol;
		arr="";
		arrsteps="";
		for(int i=0;i<m.Length;i++)
		{
				arr=arr+m[i]+"|";
				if(steps[i]==null)
				{
					steps[i]="*";
				}
				arrsteps=arrsteps+steps[i];

			if(i==rowEnd-1)
			{              	
				arr=arr+"\n";
				arrsteps=arrsteps+"\n";
				rowEnd=rowEnd+mycol;
			}
		}
		print(arr);
		print(arrsteps);

	}
	void Update () {
	
	}
	
	
}
