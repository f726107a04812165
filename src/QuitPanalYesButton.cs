using UnityEngine;

public class QuitPanalYesButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // Has no effect when running inside the editor.
        Application.Quit();
    }

}
