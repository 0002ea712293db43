/*
 * Decides whether the cell above the player or stone is free, and moves a target one cell up when
 * asked. OnTriggerEnter turns each collider name that enters into the flower flag. ToUp reads that
 * flag and is called by name through SendMessage from ToleftKamen. When it moves the target, it
 * also moves this probe and the three other direction probes one cell along z, so the next trigger
 * test runs against the new neighbour cell.
 */
using UnityEngine;

public class GoUpKamen : MonoBehaviour {
	public GameObject right; 
	public GameObject left;
	public GameObject up; 
	public GameObject down;
	public GameObject share_shot;
	public GameObject flowertriger;
	public bool flower;
	public GameObject pers;  
	public string CollName;
	public bool most;
	public int CountCube;    
	// The time of the last trigger taken; the triggers of one cell all come at the same time.
	float enteredAt = -1;
	void OnTriggerEnter (Collider coll) {	    
		CollName=coll.name;
		// With most set, flower depends only on the latest collider: "reka" makes it true and any
		// other name makes it false.
		if (most){
			if(coll.gameObject.name=="reka"){
				flower=true;
			} else {
				flower=false;
			}
			}
		if (!most){
			// Every name in this list blocks the move; a name missing from it counts as free
			// ground.
			if (
				coll.gameObject.name=="Sphere2" ||//net
				coll.gameObject.name=="Cube" ||//net    
				coll.gameObject.name=="Gorizontal" ||//net
				coll.gameObject.name=="NoUp" ||
				coll.gameObject.name=="NoUpNoLeft" ||
				coll.gameObject.name=="NoUpNoRight" ||
				coll.gameObject.name=="NoDownNoUp"||   
				coll.gameObject.name=="NoUpDownRight" ||
				coll.gameObject.name=="NoLeftUpRight"
			    ||	coll.gameObject.name=="NoLeftDownUp"
			    ||	coll.gameObject.name=="NoLeftRightUp"
			    ||	coll.gameObject.name=="MNoUp" 
			    ||	coll.gameObject.name=="MNoUpNoLeft" 
			    ||	coll.gameObject.name=="MNoUpNoRight" 
			    ||	coll.gameObject.name=="MNoDownNoUp"
			    ||	coll.gameObject.name=="kamen"
			    ||	coll.gameObject.name=="fire"
			    ||	coll.gameObject.name=="water"
			    ||	coll.gameObject.name=="teleport"	 
			    ||	coll.gameObject.name=="MNoUpNoRight"
			    ||	coll.gameObject.name=="MNoUpNoLeft"
			    ||	coll.gameObject.name=="MNoDownNoLeft"	
			    ||	coll.gameObject.name=="MNoDownNoRight"	){
				flower=false;CountCube=1;    
			} else if(Time.time!=enteredAt){
				flower=true;CountCube=0;
			}
			enteredAt=Time.time;
		}
	}   

/// <summary>
/// Does nothing while flower is false. Otherwise it tweens pers over 0.3 s to the up probe's x and
/// z at height 8, with easeOutBack for the player and linear for the stone. It then places
/// share_shot at height 2 under that cell.
/// </summary>
void ToUp(){  
    if (flower){        
		if (!most){//-- ror player
			iTween.MoveTo (pers,iTween.Hash ("position", new Vector3(up.transform.localPosition.x,8f,up.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.easeOutBack));
			} else {//----ror kamen
			iTween.MoveTo(pers,iTween.Hash("position", new Vector3(up.transform.localPosition.x,8f,up.transform.localPosition.z), "time", 0.3,"easetype",iTween.EaseType.linear));
		}
        share_shot.transform.localPosition = new Vector3(up.transform.localPosition.x, 2f,up.transform.localPosition.z);	

        // Each probe moves 2.56 along z, which is one cell here: a probe at z=5.12 goes to z=7.68
        // at height 2.2, so the four probes move with the target.
        right.transform.localPosition=new Vector3(right.transform.localPosition.x, 2.2f,right.transform.localPosition.z+2.56f);
        left.transform.localPosition=new Vector3(left.transform.localPosition.x, 2.2f,left.transform.localPosition.z+2.56f);
        down.transform.localPosition=new Vector3(down.transform.localPosition.x, 2.2f,down.transform.localPosition.z+2.56f);
        up.transform.localPosition=new Vector3(up.transform.localPosition.x, 2.2f,up.transform.localPosition.z+2.56f);
    }   
    }  

}
