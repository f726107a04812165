using UnityEngine;

public class prevscript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// NGUI calls OnClick by message on the clicked object; this only raises the flag, and newcar
	/// does the move on its next Update.
	/// </summary>
	void OnClick()
	{
		newcar.prev = true;
	}
}
