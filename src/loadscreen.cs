using UnityEngine;

public class loadscreen : MonoBehaviour {
	
	private bool loading;
	public Texture loadingTexture;
	// Use this for initialization
	void Awake()
	{
		
		// Kept across scene loads so the overlay can draw while the next scene is loading.
		DontDestroyOnLoad(this.gameObject);
	}
	// Update is called once per frame
	void Update () {
	if (Application.isLoadingLevel)
		loading = true;
	else
		loading = false ;
	}
	void OnGUI()
	{
		if(loading)
		{
			// The overlay is a fixed 200x70 pixel box centred on screen, e.g. at x=540 and y=325
			// on a 1280x720 screen.
			GUI.DrawTexture(new Rect(Screen.width/2-100,Screen.height/2-35,200,70), loadingTexture, ScaleMode.StretchToFill);
		}
	}
}
