/*
 * Shows one of eleven ground pieces, chosen by the path a rolling object takes across this tile.
 * Trigger entries from objects named Sphere, upDown, downDown, leftDown and rightDown are written
 * in order into the slots one, two and three as center, up, down, left or right. After each entry
 * the slot pattern is checked against a fixed table, and at most one piece renderer is switched
 * on. OnTriggerExit clears the first slot when a side trigger leaves before a second entry. Start
 * swaps every piece to a night material when the global night flag is on.
 */
using UnityEngine;

public class DrawGround : MonoBehaviour {
	
	/// <summary>
	/// Entry slots, filled in order. A slot counts as free only while it equals string.Empty, so a
	/// null slot is treated as taken.
	/// </summary>
	public string one;
	public string two;
	public string three;
	
	/// <summary>
	/// The eleven piece objects each need a Renderer, since Start and OnTriggerEnter set renderer
	/// properties on all of them without checks.
	/// </summary>
	public GameObject down_up;
	public GameObject down_right;
	public GameObject down_left;
	public GameObject up_left;
	public GameObject up_right;
	public GameObject right_left;
	public GameObject center;
	public GameObject center_up;
	public GameObject center_down;
	public GameObject center_right;
	public GameObject center_left;
	
	public GameObject Global;
	public Material NightMat;
	
	/// <summary>
	/// When set, entries from the matching side trigger are ignored, so that side never lands in
	/// any slot.
	/// </summary>
	public bool dontleft;
	public bool dontright;
	public bool dontup;
	public bool dontdown;
	/// <summary>
	/// When set, the third slot is never filled, so only the patterns whose three is empty can
	/// match.
	/// </summary>
	public bool teleport;
	
	

	// Use this for initialization
	void Start () {

		NightMat = (Material)Resources.Load ("models/Materials/ground_tex_night");
		// Needs a scene object named GLOBAL that carries a Global component; otherwise Find
		// returns null and the next line throws.
		Global = GameObject.Find ("GLOBAL");
		if (Global.GetComponent<Global>().night == true)
		{
		down_up.renderer.material = NightMat;
		down_right.renderer.material = NightMat;
		down_left.renderer.material = NightMat;
		up_left.renderer.material = NightMat;
		up_right.renderer.material = NightMat;
		right_left.renderer.material = NightMat;
		center.renderer.material = NightMat;
		center_up.renderer.material = NightMat;
		center_down.renderer.material = NightMat;
		center_right.renderer.material = NightMat;
		center_left.renderer.material = NightMat;
		}

	
	}
	/// <summary>
	/// Records whether the entering object touched a side or the center, then redraws. Each branch
	/// fills the first free slot. The second slot rejects a side perpendicular to the first (one =
	/// left, then up resets two to empty), while the center is accepted in any slot. Example:
	/// leftDown sets one = left, Sphere sets two = center, rightDown sets three = right.
	/// </summary>
	void OnTriggerEnter(Collider share){
		if (share.gameObject.name == "Sphere") { //если центр
			// The center trigger has no blocking flag and no perpendicular check.
			if(one == string.Empty)
			{
				one = "center";
			}
			else if(two == string.Empty)
			{
				two = "center";

			}
					else if (three == string.Empty && teleport == false)
			{
				three = "center";
			}
				
			
		}else if(share.gameObject.name == "upDown" && dontup == false) { // если верх

			if(one == string.Empty)
			{
				one = "up";
			}
			else if(two == string.Empty)
			{
				two = "up";
				// A vertical second entry after a horizontal first is undone here, which leaves
				// two free for a later entry.
				if(one == "left" || one == "right")
				{
					two = string.Empty;
				}
				
			}
				else if (three == string.Empty && teleport == false)
			{
				three = "up";
			}
			
		}else if(share.gameObject.name == "downDown" && dontdown == false)  { // если низ
		
			if(one == string.Empty)
			{
				one = "down";
			}
			else if(two == string.Empty)
			{
				two = "down";
				if(one == "left" || one == "right")
				{
					two = string.Empty;
				}
				
			}
				else if (three == string.Empty && teleport == false)
			{
				three = "down";
			}
			
		}else if(share.gameObject.name == "leftDown"  && dontleft == false) { // если лево
			
			if(one == string.Empty)
			{
				one = "left";
			}
			else if(two == string.Empty)
			{
				two = "left";
				// Same perpendicular rule as for up and down, mirrored: a horizontal second entry
				// after a vertical first is undone.
				if(one == "up" || one == "down")
				{
					two = string.Empty;
				}
				
			}
				else if (three == string.Empty && teleport == false)
			{
				three = "left";
			}
			
		}else if(share.gameObject.name == "rightDown" && dontright == false) { // если право
			
			if(one == string.Empty)
			{
				one = "right";
			}
			else if(two == string.Empty)
			{
				two = "right";
				if(one == "up" || one == "down")
				{
					two = string.Empty;
				}
				
			}
				else if (three == string.Empty && teleport == false)
			{
				three = "right";
			}
			
		}


		// From here the slot pattern is matched against the table. The blocks are separate ifs,
		// but their patterns are all distinct, so at most one matches. Unlisted patterns, such as
		// left with nothing after it, leave every renderer as it was.
		if (one == "center" && two == string.Empty && three == string.Empty) {
		center.renderer.enabled = true;
		down_up.renderer.enabled = false;
		down_right.renderer.enabled = false;
		down_left.renderer.enabled = false;
		up_left.renderer.enabled = false;
		up_right.renderer.enabled = false;
		right_left.renderer.enabled = false;
		center_up.renderer.enabled = false;
		center_down.renderer.enabled = false;
		center_right.renderer.enabled = false;
		center_left.renderer.enabled = false;
		
		}

		  // Center then down enables center_up, and center then up enables center_down below.
		  if (one == "center" && two == "down" && three == string.Empty) {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = true;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
			}

		 if (one == "center" && two == "up" && three == string.Empty) {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = true;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 // Center followed by a horizontal side shows the stub of that same side, unlike the
		 // vertical cases above.
		 if (one == "center" && two == "left" && three == string.Empty) {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = true;
		}

		 if (one == "center" && two == "right" && three == string.Empty) {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = true;
			center_left.renderer.enabled = false;
		}

		// Side then center shows a stub. A third entry replaces it with the corner or straight
		// piece that joins the entry side and the exit side.
		if (one == "left" && two == "center" && three == string.Empty) {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = true;
		}

		 // Example: left, center, down enables down_left.
		 if (one == "left" && two == "center" && three == "down") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = true;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 if (one == "left" && two == "center" && three == "up") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = true;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		// Entering from one side and leaving by the opposite side shows the straight right_left
		// piece; right, center, left below gives the same result.
		if (one == "left" && two == "center" && three == "right") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = true;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		if (one == "right" && two == "center" && three == string.Empty) {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = true;
			center_left.renderer.enabled = false;
		}

		 if (one == "right" && two == "center" && three == "left") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = true;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 if (one == "right" && two == "center" && three == "up") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = true;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 if (one == "right" && two == "center" && three == "down") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = true;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 // Up then center shows center_down, and down then center shows center_up further below,
		 // as in the center-first vertical cases.
		 if (one == "up" && two == "center" && three == string.Empty) {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = true;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 if (one == "up" && two == "center" && three == "down") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = true;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 if (one == "up" && two == "center" && three == "left") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = true;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 if (one == "up" && two == "center" && three == "right") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = true;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 // Down, center, up shows the same straight piece as up, center, down.
		 if (one == "down" && two == "center" && three == "up") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = true;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 if (one == "down" && two == "center" && three == "left") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = true;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		 if (one == "down" && two == "center" && three == "right") {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = true;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = false;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}

		if (one == "down" && two == "center" && three == string.Empty) {
			center.renderer.enabled = false;
			down_up.renderer.enabled = false;
			down_right.renderer.enabled = false;
			down_left.renderer.enabled = false;
			up_left.renderer.enabled = false;
			up_right.renderer.enabled = false;
			right_left.renderer.enabled = false;
			center_up.renderer.enabled = true;
			center_down.renderer.enabled = false;
			center_right.renderer.enabled = false;
			center_left.renderer.enabled = false;
		}
	
	}

	/// <summary>
	/// When a side trigger leaves while the second slot is still free, the first slot is cleared
	/// whatever it holds, so touching a side without a second entry is forgotten. Once two is
	/// filled, exits no longer change the slots, and nothing in this class clears two or three.
	/// </summary>
	void OnTriggerExit(Collider share){
	
		// Exits of the Sphere are ignored, and the dont flags are not checked here.
		if (share.gameObject.name == "rightDown" || share.gameObject.name == "leftDown" || share.gameObject.name == "upDown" || share.gameObject.name == "downDown") {
			if(two == string.Empty)
			{
				one = string.Empty;
			}
		}
	}
}
