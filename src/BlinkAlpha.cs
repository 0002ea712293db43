/*
 * Animates objects by name. One named Enter pulses its x and y scale in a ping-pong loop and fades
 * its alpha to col over ten seconds. It is destroyed when Sphere enters it. One named Enter_out
 * only pulses.
 */
using UnityEngine;

public class BlinkAlpha : MonoBehaviour {
	public float time;
	public float scale;
	public float  col;

	public float scaleFacror;
	public bool NoHide;
	// Use this for initialization
	void Start () {
		scale = 	gameObject.transform.localScale.x;
		// Pulse target is the current x scale plus 0.5 minus scaleFacror, e.g. 1 with a factor of
		// 0.2 gives 1.3.
		scale=scale+0.5f-scaleFacror;
		if (gameObject.name == "Enter") {
			iTween.ScaleTo (
				gameObject, 
				iTween.Hash 
				(
					"x",scale,
					"y",scale,
					"time",time,
					"looptype",iTween.LoopType.pingPong,
					"easetype",iTween.EaseType.easeOutQuad
				)
			);

					iTween.ColorTo (
						gameObject, 
						iTween.Hash 
						(
							"a",col,
							"time",10f,
							"easetype",iTween.EaseType.easeInSine
						)
						);
				
			
			
		}

		if (gameObject.name == "Enter_out") {
			iTween.ScaleTo (
				gameObject, 
				iTween.Hash 
				(
					"x",scale,
					"y",scale,
					"time",time,
					"looptype",iTween.LoopType.pingPong,
					"easetype",iTween.EaseType.easeOutQuad
				)
				);

		
		}
	}
	
	void OnTriggerEnter(Collider coll) {
		if (coll.name == "Sphere" && gameObject.name == "Enter") {
						Destroy (gameObject);
				}
	}
		
		
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
