using UnityEngine;

public class QuitPanalCancelButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // Returns to the first scene in the build settings.
        Application.LoadLevel(0);
    }
}
