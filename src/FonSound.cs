/*
 * Sets up looping background audio: a Sound setting of 1 mutes it. If no clip is preassigned, a
 * random clip is taken from each flagged array in turn, so the last flagged array wins.
 */
using UnityEngine;

public class FonSound : MonoBehaviour {

	public AudioClip[] day;
	public AudioClip[] night;
	public AudioClip[] water;
	public AudioClip[] ozer;
	public bool Playday;
	public bool Playnight;
	public bool Playwater;
	public bool Playozer;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("Sound") == 1) {
						audio.volume = 0;
		} 

		if(PlayerPrefs.GetInt ("Sound") == 2) {
			audio.volume = audio.volume;
		} 
		audio.loop = true;

		if(audio.clip == null)
		{

		if(Playday == true)
				{
				// Random.Range with int bounds excludes the maximum, so the index stays valid, but
				// each flagged array needs at least one clip.
				audio.clip = day[Random.Range(0,day.Length)];
				}
		
		if(Playnight == true)
				{
				audio.clip = night[Random.Range(0,night.Length)];
				}		
		if(Playwater == true)
				{
			audio.clip = water[Random.Range(0,water.Length)];
			}
		if(Playozer == true)
				{
			audio.clip = ozer[Random.Range(0,ozer.Length)];
			}
		if(audio.clip != null)
		audio.Play();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
