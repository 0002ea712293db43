/*
 * Returns now/full as a fraction truncated to whole percent (1 of 3 gives 0.33), or proc unchanged
 * when now exceeds full.
 */
using UnityEngine;

public class Progress : MonoBehaviour {
	public Progress(){
		
	}
	public static float bar(int now,int full,float proc){
		if(full >= now){
			float val = 0;
			val =  now * 100 / full;
			proc = val / 100;
		    Debug.Log ("PROGRESS BAR:("+now+"*100)/"+full+"="+proc);
		}
		return proc;
 	}
}
