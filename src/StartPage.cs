using UnityEngine;

public class StartPage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UIEventListener.Get(this.gameObject).onClick += OnButtonClick;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnButtonClick(GameObject g){

		// Index 1 follows the scene order in the build settings.
		Application.LoadLevel(1);

	}
}
