/*
 * Keeps the screen awake, and each frame sets the music volume from PlayerPrefs, muting it when
 * SoundMute is nonzero.
 */
using UnityEngine;

public class OnGameLoad : MonoBehaviour {

	public AudioSource music;

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Update()
	{
		if (PlayerPrefs.GetInt("SoundMute") == 0) {
			music.volume = PlayerPrefs.GetFloat("MusicVolume");
		}
		else{
			music.volume = 0;
		}
	}

}
