/*
 * Toggles pause on each click: one click freezes time and shows the pause panel, and the next
 * restores time scale and full audio volume and hides the panel.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {
	
	public GameObject pause_panal;
    public GameObject pause_button;
	private bool pauseEnabled;
 
	// Use this for initialization
	void Start () {

		// Starting unpaused with time running means the first click pauses.
		pauseEnabled = false;
        NGUITools.SetActive(pause_panal, false);
        Time.timeScale = 1;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		if(pauseEnabled)
		{
			pauseEnabled = false;
			Time.timeScale = 1;
            AudioListener.volume = 1;
            NGUITools.SetActive(pause_panal, false);
		}

		else if(pauseEnabled == false)
		{
			pauseEnabled = true;
			Time.timeScale = 0;
            NGUITools.SetActive(pause_panal, true);
		}
	}
}
