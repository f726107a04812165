using UnityEngine;

public class ScoeCalculate : MonoBehaviour {
    public GameObject car1;/*Red*/
    public GameObject car2;/*Green*/
    public GameObject car3;/*Brown*/
    public UILabel lable;
    private float time;
    private float speed;
    public float score = 0;
    /// <summary>
    /// This field initializer reads newcar.car once, when the component is created.
    /// </summary>
    private int selectedCar = newcar.car;
	
	// Update is called once per frame
	void Update ()
	{
		
		// A gameover value of 0 means the run is going; 1 writes the score if it beats the high score.
		if(PlayerPrefs.GetInt("gameover")==0){
		time = new TimerCount().max_time;
		if (selectedCar == 0)/*check car is on*/
		{
			if (time > 5)/*time must pass 5 seconds*/
			{

				time += Time.deltaTime;
				// Dividing by 3000 makes time negligible, so speed drives the score; a speed of 24
				// adds round(2.4) = 2 each frame.
				time /= 3000;
				speed = Mathf.Round(car1.rigidbody.velocity.magnitude);
				score += Mathf.Round((time + speed) / 10);
				
			}
			lable.text = "" + score;
		}
		else if (selectedCar == 1)
		{
			if (time > 5)
			{

				time += Time.deltaTime;
				time /= 3000;
				speed = Mathf.Round(car2.rigidbody.velocity.magnitude);
				score += Mathf.Round((time + speed) / 10);
				
				
			}
			lable.text = "" + score;
		}
		else if (selectedCar == 2)
		{
			if (time > 5)
			{

				time += Time.deltaTime;
				time /= 3000;
				speed = Mathf.Round(car3.rigidbody.velocity.magnitude);
				score += Mathf.Round((time + speed) / 10);
		
			}
			lable.text = "" + score;
		}
	}
		else if(PlayerPrefs.GetInt("gameover") ==1 && score > PlayerPrefs.GetFloat("highscore"))
			PlayerPrefs.SetFloat("highscore", score);
	}
}
