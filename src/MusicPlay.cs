using UnityEngine;

/// <summary>
/// Level music on the "Music" prefab; it is kept across level loads so the next level reuses it.
/// </summary>
public class MusicPlay : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	void PlayMusic () {
		checkVolume();
		audio.loop = true;
		// A reused player keeps playing instead of starting the track over.
		if(!audio.isPlaying){
			audio.Play();
		}
	}

	// Music 1 mutes; 0 (unset) and 2 play at full volume.
	public void checkVolume () {
		if(PlayerPrefs.GetInt("Music")==1){
			audio.volume = 0;
		}else{
			audio.volume = 1;
		}
	}
}
