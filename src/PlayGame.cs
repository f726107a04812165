using UnityEngine;

public class PlayGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
        // Loads in the background, so the menu keeps running until the scene is ready.
        Application.LoadLevelAsync("ExampleProject_beta_2");
        
	}
}
