/*
 * Clicking this object plays the clip named by anim on AnimObject.
 */
using UnityEngine;

public class NextAnim : MonoBehaviour {
	public GameObject AnimObject;
	public AnimationClip anim;		

	void OnMouseDown()
	{
		AnimObject.animation.Play(anim.name);
	}
	
	void Update () {
		
	}
}
