using UnityEngine;

public class PauseBackToGame : MonoBehaviour {

	public GameObject pause_panal;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		// Restores normal time so physics and scaled delta time run again.
		Time.timeScale = 1;
        NGUITools.SetActive(pause_panal, false);
	}
}
