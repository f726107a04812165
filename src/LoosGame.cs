/*
 * Ends the game when the chosen car's rounded speed reaches 130: the loss panel appears,
 * PlayerPrefs "gameover" becomes 1 and time pauses, while Start hides the panel and clears that
 * flag.
 */
using UnityEngine;

public class LoosGame : MonoBehaviour {

	public GameObject loss_panal;

	public GameObject car1;
	public GameObject car2;
	public GameObject car3;

	private float cal_speed;
	private float tim;
	
	/// <summary>
	/// Read once at creation, so later changes to newcar.car are missed, and values outside 0 to 2
	/// never trigger a loss.
	/// </summary>
	private int selectedCar = newcar.car; 

	// Use this for initialization
	void Start () {
		NGUITools.SetActive (loss_panal, false);
		PlayerPrefs.SetInt("gameover", 0);
	}
	
	// Update is called once per frame
	void Update () {
		if (selectedCar == 0) {
			cal_speed = Mathf.Round (car1.rigidbody.velocity.magnitude);
			tim = new TimerCount ().myTimer;

			// Rounding first means a speed of 129.6 becomes 130 and already counts as a loss.
			if (cal_speed >= 130) {
				NGUITools.SetActive (loss_panal, true);
				PlayerPrefs.SetInt("gameover", 1);
				Time.timeScale = 0;
			}
		} else if (selectedCar == 1) {
			cal_speed = Mathf.Round (car2.rigidbody.velocity.magnitude);
			tim = new TimerCount ().myTimer;
			
			if (cal_speed >= 130) {
				NGUITools.SetActive (loss_panal, true);
				PlayerPrefs.SetInt("gameover", 1);
				Time.timeScale = 0;
			}
		} else if (selectedCar == 2) {
			cal_speed = Mathf.Round (car3.rigidbody.velocity.magnitude);
			tim = new TimerCount ().myTimer;
			
			if (cal_speed >= 130) {
				NGUITools.SetActive (loss_panal, true);
				PlayerPrefs.SetInt("gameover", 1);
				Time.timeScale = 0;
			}
		}
	}
}
