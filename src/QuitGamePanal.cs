using UnityEngine;

public class QuitGamePanal : MonoBehaviour {

    public GameObject panal_quit;
	// Use this for initialization
	void Start () {
        // Hidden at start; only Escape opens it.
        NGUITools.SetActive(panal_quit, false);
	}
	
	// Update is called once per frame
	void Update () {

        // GetKey is true on every frame while Escape is held, which is also the Android back
        // button.
        if (Input.GetKey(KeyCode.Escape))
        {
            NGUITools.SetActive(panal_quit, true);
        }
        
	}
}
