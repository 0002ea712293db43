/*
 * Each frame, slides this object toward obj along x, z or both with iTween, as set by the X and Z
 * flags, measuring against the main camera's position.
 */
using UnityEngine;

public class CameraLook : MonoBehaviour {
	public bool X;
	public bool Z;
	public GameObject obj;
	public Vector3 poscam;
	public Vector3 posobj;
	public float xxx;
	public float zzz;
	private Vector2 pos1;
	private Vector2 pos2;
	void Start () {
	
	}
	void Look()
	{
		poscam=Camera.main.transform.position;
		posobj=obj.transform.position;

		pos1=new Vector2(poscam.x,0);
		pos2=new Vector2 (posobj.x, 0);
		// xxx compares magnitudes, so camera x -1 and obj x 1 give 0, while zzz is the plain x gap
		// and gives 2; only that gap gates the move below.
		xxx=Mathf.Abs(Mathf.Abs(posobj.x)-Mathf.Abs(poscam.x));
		zzz=Vector2.Distance(pos1,pos2);
	


		if (X==true && Vector2.Distance(pos1,pos2) >1) {
			iTween.MoveTo (gameObject, iTween.Hash ("x", posobj.x, "time", 3f, "easetype", iTween.EaseType.easeOutQuad));

		}
		// Compares obj's absolute z with the camera's signed z, so a camera at z 0 or below never
		// starts this move.
		if (Z == true && Mathf.Abs (posobj.z) < poscam.z) {
						iTween.MoveTo (gameObject, iTween.Hash ("z", posobj.z, "time", 2f));
				}
	}
	void Update () {
		Look ();
	}
}
