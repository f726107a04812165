using UnityEngine;

public class RestartGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
        // The scene is loaded by name, so it must be listed in the build settings.
        Application.LoadLevel("ExampleProject_beta_2");
	}
}
