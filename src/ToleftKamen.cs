/*
 * Drag control for a stone, attached to each of four arrow objects. Pressing on an arrow places
 * all four arrows one cell (2.56) around the pointer at height 8. Dragging into an arrow with the
 * left button held checks the flower flag of the matching probe. If that cell is free, all four
 * arrows shift one cell that way, and the perpendicular pair of arrows locks for 0.1 s. If the
 * cell is blocked, a sound plays. After that check, the arrow's probe is always sent its move
 * message, whatever flower says. The four instances share state only through each other's LetsGO
 * flag.
 */
using UnityEngine;
using System.Collections;

public class ToleftKamen : MonoBehaviour {
	public Vector3 pos2;    
	public bool go;
	public bool LetsGO;  
	public GameObject toright;
	public GameObject toleft;
	public GameObject toup;
	public GameObject todown;
	public GameObject right;
	public GameObject left;
	public GameObject up;
	public GameObject down;
	/// <summary>
	/// Every instance finds the same named objects, so all four arrows refer to the same set.
	/// </summary>
	void Start () {
		LetsGO=true;
		toright=GameObject.Find("toright_kamen");
		toleft=GameObject.Find("toleft_kamen");
		toup=GameObject.Find ("toup_kamen");
		todown=GameObject.Find ("todown_kamen");
		right=GameObject.Find("right_kamen");
		left=GameObject.Find("left_kamen");
		up=GameObject.Find ("up_kamen");
		down=GameObject.Find ("down_kamen");
		go=true;
		// Adds the AudioSource that the blocked branches play, with playOnAwake turned off.
		gameObject.AddComponent<AudioSource>();
		gameObject.GetComponent<AudioSource>().playOnAwake = false;
	}

	/// <summary>
	/// Notifies the inventory button, then lays out the arrows around the pointer's world point: a
	/// press at x=5.12 puts toright at x=7.68 and toleft at x=2.56.
	/// </summary>
	void OnMouseDown() {
        GameObject.Find("but_invent").GetComponent<InventButton>().SendMessage("PanelUp");
		pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		toright.transform.position=new Vector3(pos2.x+2.56f,8f,pos2.z);
		toleft.transform.position=new Vector3(pos2.x-2.56f,8f,pos2.z);
		toup.transform.position=new Vector3(pos2.x,8f,pos2.z+2.56f);
		todown.transform.position=new Vector3(pos2.x,8f,pos2.z-2.56f);
	}        
	void OnMouseEnter() {
		// Acts only when the pointer enters while the left button is held, which makes this a drag
		// step.
		if (go && Input.GetMouseButton(0)) {
			pos2=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (gameObject.name=="toright_kamen" && LetsGO) {
				if (right.GetComponent<GoRightKamen>().flower){
					// Every arrow moves one cell right, so toright at x=7.68 goes to x=10.24 and
					// the layout stays centred on the new cell.
					toright.transform.position=new Vector3(toright.transform.position.x+2.56f,8f,toright.transform.position.z);
					toleft.transform.position=new Vector3(toleft.transform.position.x+2.56f,8f,toleft.transform.position.z);
					toup.transform.position=new Vector3(toup.transform.position.x+2.56f,8f,toup.transform.position.z);
					todown.transform.position=new Vector3(todown.transform.position.x+2.56f,8f,todown.transform.position.z);
					// Locks the up and down arrows for 0.1 s, so a sweep that also crosses one of
					// them cannot add a second step at once.
					StartCoroutine(UpDownOn());
                
				} else {
					//здесь звук камня-- поймал инвентарь
					audio.Play();
				}                            
			} 
			if(gameObject.name=="toleft_kamen" && LetsGO) {
				if (left.GetComponent<GoLeftKamen>().flower){
					toright.transform.position=new Vector3(toright.transform.position.x-2.56f,8f,toright.transform.position.z);
					toleft.transform.position=new Vector3(toleft.transform.position.x-2.56f,8f,toleft.transform.position.z);
					toup.transform.position=new Vector3(toup.transform.position.x-2.56f,8f,toup.transform.position.z);
					todown.transform.position=new Vector3(todown.transform.position.x-2.56f,8f,todown.transform.position.z);
					StartCoroutine(UpDownOn());
                             
				} else {
					audio.Play();
				}


			}
			if (gameObject.name=="toup_kamen" && LetsGO) {
				if (up.GetComponent<GoUpKamen>().flower){  

					toright.transform.position=new Vector3(toright.transform.position.x,8f,toright.transform.position.z+2.56f);
					toleft.transform.position=new Vector3(toleft.transform.position.x,8f,toleft.transform.position.z+2.56f);
					toup.transform.position=new Vector3(toup.transform.position.x,8f,toup.transform.position.z+2.56f);
					todown.transform.position=new Vector3(todown.transform.position.x,8f,todown.transform.position.z+2.56f);
					// Vertical steps lock the left and right arrows instead.
					StartCoroutine(LeftRightOn());

                
				} else {
					audio.Play();
				}


			}
			if (gameObject.name=="todown_kamen" && LetsGO) {
				if (down.GetComponent<GoDownKamen>().flower){  
					toright.transform.position=new Vector3(toright.transform.position.x,8f,toright.transform.position.z-2.56f);
					toleft.transform.position=new Vector3(toleft.transform.position.x,8f,toleft.transform.position.z-2.56f);
					toup.transform.position=new Vector3(toup.transform.position.x,8f,toup.transform.position.z-2.56f);
					todown.transform.position=new Vector3(todown.transform.position.x,8f,todown.transform.position.z-2.56f);
					StartCoroutine(LeftRightOn());
                
				} else {
					audio.Play();
				}


			}
            //--анимация

			if (gameObject.name=="toright_kamen" && LetsGO) {
                right.GetComponent<GoRightKamen>().SendMessage("ToRight", 1);

			} 
			if(gameObject.name=="toleft_kamen" && LetsGO) {
                left.GetComponent<GoLeftKamen>().SendMessage("ToLeft", 1);
                
			}
			if (gameObject.name=="toup_kamen" && LetsGO) {
                up.GetComponent<GoUpKamen>().SendMessage("ToUp", 1);
                    }
			if (gameObject.name=="todown_kamen" && LetsGO) {
                down.GetComponent<GoDownKamen>().SendMessage("ToDown", 1);

			}
		}
	}
	/// <summary>
	/// Runs on the arrow that moved and clears the lock after 0.1 s. The arrow's own LetsGO is
	/// untouched, so it can step again at any time.
	/// </summary>
	public IEnumerator UpDownOn() {
		toup.GetComponent<ToleftKamen>().LetsGO=false;
		todown.GetComponent<ToleftKamen>().LetsGO=false;  
		yield return new WaitForSeconds(0.1f);
		toup.GetComponent<ToleftKamen>().LetsGO=true;
		todown.GetComponent<ToleftKamen>().LetsGO=true; 
	}
	/// <summary>
	/// Mirror of UpDownOn for vertical steps.
	/// </summary>
	public IEnumerator LeftRightOn() {

		toleft.GetComponent<ToleftKamen>().LetsGO=false;
		toright.GetComponent<ToleftKamen>().LetsGO=false;        
		yield return new WaitForSeconds(0.1f);
		toleft.GetComponent<ToleftKamen>().LetsGO=true;
		toright.GetComponent<ToleftKamen>().LetsGO=true;  
	}
}
