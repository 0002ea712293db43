/*
 * Static helpers that find the scene object named AudioMixerObject, or MusicMixerObject for music,
 * and pass a sound name to its AudioPlay component. Each call sets any flags on that shared
 * component first. The component then plays the sound on a copy of itself. If no object has the
 * name, Find returns null and the call throws.
 */
using UnityEngine;

public class AudioMixer {

	public static void Play(string name){
		GameObject mixer=GameObject.Find("AudioMixerObject");
		mixer.GetComponent<AudioPlay>().Pitch=1;
		mixer.GetComponent<AudioPlay>().SendMessage("Play",name);
		
	}
	public static void Play(string name,bool rndPitch){
		GameObject mixer=GameObject.Find("AudioMixerObject");
		mixer.GetComponent<AudioPlay>().rndPitch=rndPitch;
		mixer.GetComponent<AudioPlay>().SendMessage("Play",name);
	}
	public static void Play(string name,bool rndPitch,float volume){
		GameObject mixer=GameObject.Find("AudioMixerObject");
		mixer.GetComponent<AudioPlay>().rndPitch=rndPitch;
		mixer.GetComponent<AudioPlay>().Play(name,volume);
	}
	public static void Play(string name,float volume){
		GameObject mixer=GameObject.Find("AudioMixerObject");
		mixer.GetComponent<AudioPlay>().Play(name,volume);
		
	}
	public static void Play(string name,float volume,int priority){
		GameObject mixer=GameObject.Find("AudioMixerObject");
		mixer.GetComponent<AudioPlay>().Play(name,volume,priority);
		
	}



	public static void PlayMusic(string name,bool loop){
		GameObject mixer=GameObject.Find("MusicMixerObject");
		mixer.GetComponent<AudioPlay>().loop=loop;
		mixer.GetComponent<AudioPlay>().SendMessage("StartPlay",name);
		mixer.GetComponent<AudioPlay>().Pitch=1;
	}
	/// <summary>
	/// Random.Range with int bounds excludes the upper one, so a three-name array yields index 0, 1
	/// or 2.
	/// </summary>
	public static void Play(string[] name,float volumes){
		int rnd = Random.Range(0,name.Length) ;
		GameObject mixer=GameObject.Find("AudioMixerObject");
		mixer.GetComponent<AudioPlay>().Play(name[rnd],volumes);

		
		
	}
	
	
}
