using UnityEngine;

public class PauseBactToMain : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
        // Loads the first scene listed in the build settings.
        Application.LoadLevel(0);
	}
}
