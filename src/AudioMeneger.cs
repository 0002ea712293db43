using UnityEngine;

public class AudioMeneger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	//создадаем проигрователь и выставлякем звуки
		if(GameObject.Find("MainMenuMusic")==null){
			GameObject MusicCloner = Instantiate(Resources.Load("prefabs/MainMenuMusic")) as GameObject;
			MusicCloner.GetComponent<AudioSource>().Play();
			MusicCloner.name="MainMenuMusic";
			// Saved 0 and 2 play at full volume, 1 mutes.
			if(PlayerPrefs.GetInt ("Music")==0){
				MusicCloner.GetComponent<AudioSource>().audio.volume = 1;
			}
		    if(PlayerPrefs.GetInt ("Music")==1){
				MusicCloner.GetComponent<AudioSource>().audio.volume = 0;
			}
			if(PlayerPrefs.GetInt ("Music")==2){
				MusicCloner.GetComponent<AudioSource>().audio.volume = 1;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
	}
}
