/*
 * Lets the player pick up a stone or bridge piece by pressing on it and set it down on release. A
 * press passes the piece's most flag and the piece itself to four shared direction probes, wires
 * the four arrow buttons to those probes, places arrows and probes one 2.56 cell around the piece,
 * lowers the ul objects by 5 and plays the lift sound. A release undoes this: the arrows lose
 * their probe references, arrows and probes are parked at height 100, the ul objects rise by 5 and
 * the put sound plays. Both handlers rely on the objects that Start finds by name.
 */
using UnityEngine;

public class GoToKamen : MonoBehaviour {
	
	/// <summary>
	/// World point of the press; OnMouseUp parks arrows and probes around it, so it has to hold the
	/// press point until release.
	/// </summary>
	public Vector3 pos2;
	/// <summary>
	/// True from a press until its release.
	/// </summary>
	public bool go;
	public GameObject toright;
	public GameObject toleft;
	public GameObject toup;
	public GameObject todown;
	public GameObject right;
	public GameObject left;
	public GameObject up; 
	public GameObject down;
	public AudioClip Put;
	public AudioClip Up;
	public GameObject StoneUp;
	public GameObject StoneDown;
	
	public GameObject ulright;
	public GameObject ulleft;
	public GameObject ulup; 
	public GameObject uldown;
	
	public GameObject hint_kamen;
	
	/// <summary>
	/// When true, Start renames this object "most" and OnMouseUp skips Pil.
	/// </summary>
	public bool most;
	public ParticleSystem Pil;

	/// <summary>
	/// Each shared object is found by name only once, so it must already be in the scene when this
	/// piece starts.
	/// </summary>
	void Start ()
	{
		if(most == true)
		{
			gameObject.name = "most";
		}
		
		ulright = GameObject.Find("right");
		ulleft = GameObject.Find("left");
		ulup = GameObject.Find("up");
		uldown = GameObject.Find("down");
		toright = GameObject.Find("toright_kamen");
		toleft = GameObject.Find("toleft_kamen");
		toup = GameObject.Find("toup_kamen");
		todown = GameObject.Find("todown_kamen");
		right = GameObject.Find("right_kamen");
		left = GameObject.Find("left_kamen");
		up = GameObject.Find("up_kamen");
		down = GameObject.Find("down_kamen");
		
		go = false;
	}

	void OnMouseDown ()
	{
		// Each press hands the shared probes this piece's most: true for a bridge, false for a stone.
		right.GetComponent<GoRightKamen>().most = most;
		left.GetComponent<GoLeftKamen>().most = most;
		up.GetComponent<GoUpKamen>().most = most;
		down.GetComponent<GoDownKamen>().most = most;
		
		// The first lookup guards the second; a reported win closes its panel before a new move
		// begins.
		if(GameObject.Find("hint")!=null && GameObject.Find("hint").GetComponent<HintButton>().win == true)
		{
			GameObject.Find("closeu").GetComponent<DestroyObj>().SendMessage("WinClose");
		}
		
		// All four arrows get the same four probes, so any arrow the player uses acts on this
		// piece's probes.
		toright.GetComponent<ToleftKamen>().right = right;
		toright.GetComponent<ToleftKamen>().left = left;
		toright.GetComponent<ToleftKamen>().up = up;
		toright.GetComponent<ToleftKamen>().down = down;
		toleft.GetComponent<ToleftKamen>().right = right;
		toleft.GetComponent<ToleftKamen>().left = left;
		toleft.GetComponent<ToleftKamen>().up = up;
		toleft.GetComponent<ToleftKamen>().down = down;
		toup.GetComponent<ToleftKamen>().right = right;
		toup.GetComponent<ToleftKamen>().left = left;
		toup.GetComponent<ToleftKamen>().up = up;
		toup.GetComponent<ToleftKamen>().down = down;
		todown.GetComponent<ToleftKamen>().right = right;
		todown.GetComponent<ToleftKamen>().left = left;
		todown.GetComponent<ToleftKamen>().up = up;
		todown.GetComponent<ToleftKamen>().down = down;
		right.GetComponent<GoRightKamen>().share_shot = gameObject;
		
		GameObject.Find("Sphere2").GetComponent<Center>().SendMessage("ChekWoon", false);
		
		go = true;
		GameObject.Find("but_invent").GetComponent<InventButton>().SendMessage("PanelUp");
		
		// A press at world x 5, z 3 puts the right arrow at (7.56, 10, 3) and the down arrow at
		// (5, 10, 0.44).
		pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition); 
		toright.transform.position = new Vector3(pos2.x + 2.56f, 10, pos2.z);
		toleft.transform.position = new Vector3(pos2.x - 2.56f, 10, pos2.z);
		toup.transform.position = new Vector3(pos2.x , 10, pos2.z + 2.56f);
		todown.transform.position = new Vector3(pos2.x, 10, pos2.z - 2.56f);
		
		StoneUp.renderer.enabled = false;
		StoneDown.renderer.enabled = true;
		audio.clip = Up;
		// Sound 1 mutes and 2 sets full volume; any other value keeps the last volume, and
		// OnMouseUp plays the put sound at that volume.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			audio.volume = 0;
		}
		if(PlayerPrefs.GetInt("Sound") == 2)
		{
			audio.volume = 1;
		}
		audio.Play();
		
		// A probe whose triggers allow a move tweens StoneDown and repositions this object.
		right.GetComponent<GoRightKamen>().share_shot = gameObject;
		right.GetComponent<GoRightKamen>().pers = StoneDown;
		left.GetComponent<GoLeftKamen>().share_shot = gameObject;
		left.GetComponent<GoLeftKamen>().pers = StoneDown;
		down.GetComponent<GoDownKamen>().share_shot = gameObject;
		down.GetComponent<GoDownKamen>().pers = StoneDown;
		up.GetComponent<GoUpKamen>().share_shot = gameObject;
		up.GetComponent<GoUpKamen>().pers = StoneDown;
		
		// Each ul object drops by 5 here and rises by 5 in OnMouseUp, so their heights stay right
		// only while presses and releases come in pairs.
		ulright.transform.position = new Vector3(ulright.transform.position.x, ulright.transform.position.y - 5, ulright.transform.position.z);
		ulleft.transform.position = new Vector3(ulleft.transform.position.x, ulleft.transform.position.y - 5, ulleft.transform.position.z);
		ulup.transform.position = new Vector3(ulup.transform.position.x, ulup.transform.position.y - 5, ulup.transform.position.z);
		uldown.transform.position = new Vector3(uldown.transform.position.x, uldown.transform.position.y - 5, uldown.transform.position.z);
		
		// Probes are placed around the piece's own position, not around the press point, so their
		// triggers read the neighbouring cells; their move methods then step by the same 2.56.
		right.transform.localPosition = new Vector3(gameObject.transform.position.x + 2.56f, 2.4f, gameObject.transform.position.z);
		left.transform.localPosition = new Vector3(gameObject.transform.position.x - 2.56f, 2.4f, gameObject.transform.position.z);
		down.transform.localPosition = new Vector3(gameObject.transform.position.x, 2.4f, gameObject.transform.position.z - 2.56f);
		up.transform.localPosition = new Vector3(gameObject.transform.position.x, 2.4f, gameObject.transform.position.z + 2.56f);
	}
	void OnMouseUp ()
	{
		StoneUp.renderer.enabled = true;
		StoneDown.renderer.enabled = false;
		audio.clip = Put;
		
		audio.Play();
		
		// Only a stone plays Pil on release.
		if(!most)
		{
		Pil.Play();
		}
		
		ulright.transform.position = new Vector3(ulright.transform.position.x, ulright.transform.position.y + 5, ulright.transform.position.z);
		ulleft.transform.position = new Vector3(ulleft.transform.position.x, ulleft.transform.position.y + 5, ulleft.transform.position.z);
		ulup.transform.position = new Vector3(ulup.transform.position.x, ulup.transform.position.y + 5, ulup.transform.position.z);
		uldown.transform.position = new Vector3(uldown.transform.position.x, uldown.transform.position.y + 5, uldown.transform.position.z);
		// With these cleared, the arrows have no probes to act on until the next press.
		toright.GetComponent<ToleftKamen>().right = null;
		toright.GetComponent<ToleftKamen>().left = null;
		toright.GetComponent<ToleftKamen>().up = null;
		toright.GetComponent<ToleftKamen>().down = null;
		toleft.GetComponent<ToleftKamen>().right = null;
		toleft.GetComponent<ToleftKamen>().left = null;
		toleft.GetComponent<ToleftKamen>().up = null;
		toleft.GetComponent<ToleftKamen>().down = null;
		toup.GetComponent<ToleftKamen>().right = null;
		toup.GetComponent<ToleftKamen>().left = null;
		toup.GetComponent<ToleftKamen>().up = null;
		toup.GetComponent<ToleftKamen>().down = null;
		todown.GetComponent<ToleftKamen>().right = null;
		todown.GetComponent<ToleftKamen>().left = null;
		todown.GetComponent<ToleftKamen>().up = null;
		todown.GetComponent<ToleftKamen>().down = null;
		// Arrows and probes are raised to height 100 over the press point instead of being
		// removed, so the next press can bring them back.
		toright.transform.position = new Vector3(pos2.x + 2.56f, 100, pos2.z);
		toleft.transform.position = new Vector3(pos2.x - 2.56f, 100, pos2.z);
		toup.transform.position = new Vector3(pos2.x , 100, pos2.z + 2.56f);
		todown.transform.position = new Vector3(pos2.x, 100, pos2.z - 2.56f);
		
		right.transform.position = new Vector3(pos2.x + 2.56f, 100, pos2.z);
		left.transform.position = new Vector3(pos2.x - 2.56f, 100, pos2.z);
		up.transform.position = new Vector3(pos2.x , 100, pos2.z + 2.56f);
		down.transform.position = new Vector3(pos2.x, 100, pos2.z - 2.56f);
		
		// The hint tied to this piece is removed at its first release.
		Destroy(hint_kamen);
		
		go = false;
	}
}
