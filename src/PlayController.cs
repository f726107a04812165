/*
 * Runs one race. Start picks the car from the saved SelectedCar index, resets the timers and wires
 * the buttons to MyClick and MyPress. Update counts seconds on a clock label and drains the fuel
 * slider by elapsed time, while FixedUpdate adds the distance driven to the score, shows the
 * speed, and treats a flipped car as out of fuel. When the win flag or the end of fuel is seen,
 * GameOver freezes time once and shows the win or lose panel. Leaving through the menu or restart
 * button after that banks a tenth of the score as points.
 */
using UnityEngine;

public class PlayController : MonoBehaviour {

    public GameObject RedCar;
    public GameObject GreenCar;
    public GameObject BrownCar;

    public GameObject resumeButton;
    public GameObject mainMenuButton;
    public GameObject restartButton;

    public GameObject RaceButton;
    public GameObject BrakeButton;
    public GameObject PauseButton;

    public GameObject winLosePanelMainMenu;
    public GameObject winLosePanelRePlay;

    public GameObject pausePenal;
    public GameObject WinLosePanel;

    /// <summary>
    /// Static and set in Start; every handler and FixedUpdate in this class drive this car.
    /// </summary>
    public static GameObject tempCar;

    public UILabel score;
    public UILabel speed;
    public UILabel timeOfGame;

    public UILabel winLoseLabel;
    public UILabel winLoseScore;
    public UILabel winLosePoints;


    /// <summary>
    /// Accumulated distance driven; the score label and the points both derive from it.
    /// </summary>
    private float ScoreDisplay;
    private int TimeDisplay;
    private int SpeedDisplay;

    private float GameTime;
    private float GameTimeMin;
    private float GameTimeSec;
	/// <summary>
	/// Only read here, where it ends the race as a win; Start resets it because static values
	/// persist across scene reloads.
	/// </summary>
	public static bool finishgame = false;
	public static int MaximumTime = 150;
	private int StartTime;
	private int timeSpent = 0;
	private bool gameOver=false;
	private bool fuelEnds=false;

    public UISlider fuel;
    

    private Vector3 oldPosition;
    private Vector3 newPosition;

	// Use this for initialization
	void Start () {

		fuelEnds = false;
		gameOver = false;
		finishgame = false;
		MaximumTime = 150;
        Time.timeScale = 1;
		StartTime = 150;
		timeSpent = 0;
		GameTime = 0; GameTimeMin = 0; GameTimeSec = 0;
		SpeedDisplay = 0; ScoreDisplay = 0;

        
         // Index 0, 1 or 2 selects the red, green or brown car; any other value leaves tempCar as
         // it was.
         if (PlayerPrefs.GetInt("SelectedCar") == 0) {
            tempCar = RedCar;
        }
        else if (PlayerPrefs.GetInt("SelectedCar") == 1) {
            tempCar = GreenCar;
        }
        else if (PlayerPrefs.GetInt("SelectedCar") == 2) {
            tempCar = BrownCar;
        }
        
		
		
		
		
		// Both positions start at the car, so the first FixedUpdate measures zero distance.
		oldPosition = tempCar.transform.position;
        newPosition = tempCar.transform.position;

        {
            UIEventListener.Get(resumeButton).onClick += MyClick;
            UIEventListener.Get(mainMenuButton).onClick += MyClick;
            UIEventListener.Get(restartButton).onClick += MyClick;
            UIEventListener.Get(PauseButton).onClick += MyClick;
            UIEventListener.Get(winLosePanelMainMenu).onClick += MyClick;
            UIEventListener.Get(winLosePanelRePlay).onClick += MyClick;
            // The pedals use press events so that both holding and releasing reach MyPress.
            UIEventListener.Get(RaceButton).onPress += MyPress;
            UIEventListener.Get(BrakeButton).onPress += MyPress;
        }
        
	}

	void MyClick(GameObject other)
	{
		// Buttons are told apart by name, so the win/lose panel buttons are handled only if their
		// names match the main menu or restart button.
		if(other.gameObject.name == resumeButton.name){
            Time.timeScale = 1;
            NGUITools.SetActive(pausePenal, false);
        }

		else if(other.gameObject.name == mainMenuButton.name){
			// Points are banked only once the race has ended, so leaving mid-race earns nothing.
			if(gameOver)
				AddPoints();
			// Time scale persists across scene loads, so it is restored before loading.
			Time.timeScale = 1;
			Application.LoadLevel("MainMenuScene");
        }

		else if(other.gameObject.name == restartButton.name){
			if(gameOver)
				AddPoints();
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevelName);
		}
		
		else if(other.gameObject.name == PauseButton.name){
			Time.timeScale = 0;
            NGUITools.SetActive(pausePenal, true);
		}

	}

	void AddPoints()
	{
		// Adds a truncated tenth of the score; a score of 1234.7 adds 123.
		PlayerPrefs.SetInt("PlayerPoints" , PlayerPrefs.GetInt("PlayerPoints") + (int)(ScoreDisplay/10));
	}


    /// <summary>
    /// Pressing Race or Brake sends that message to the car's CarControl component, and releasing
    /// either sends Normal.
    /// </summary>
    void MyPress(GameObject other, bool pressed)
    {
		if(pressed)
		{
			if(other.gameObject.name == RaceButton.name)
		    {
			    tempCar.GetComponent("CarControl").SendMessage("Race");
			}
			else if(other.gameObject.name == BrakeButton.name)
			{
				tempCar.GetComponent("CarControl").SendMessage("Brake");
			}
		}
		
	
		else
		{
			if(other.gameObject.name == RaceButton.name)
			{
				tempCar.GetComponent("CarControl").SendMessage("Normal");
			}
			else if(other.gameObject.name == BrakeButton.name)
			{
				tempCar.GetComponent("CarControl").SendMessage("Normal");
			}
		}
    }
	
	
	
	// Update is called once per frame
	void Update ()
	{
		// A win is checked before running out of fuel, and the gameOver latch keeps GameOver to a
		// single call.
		if(finishgame){
			if(!gameOver){
			gameOver = true;
			GameOver();
			}
			else
			{}
		}
		else if(fuelEnds)
		{
			if(!gameOver){
			gameOver = true;
			GameOver();
			}
			else
			{}
		}
		else
		{
			// Fuel drains by seconds, not distance: after 30 seconds it is (150 - 30) / 150 = 0.8,
			// and at 150 seconds it reaches exactly 0.
			fuel.sliderValue = (PlayController.MaximumTime-timeSpent)*1f/StartTime;
		
			if(fuel.sliderValue==0)
			{
				fuelEnds = true;
			}
			// Time.deltaTime is zero while the time scale is 0, so the clock stops during a pause.
			GameTime += Time.deltaTime;
			
			if(GameTime > 1)
			{
				GameTimeSec += 1;
				timeSpent++;
				// The reset drops any time past one second instead of carrying it over.
				GameTime = 0;
				
			}
				
			if(GameTimeSec >= 60)
			{
				GameTimeMin += 1;
				GameTimeSec = 0;
			}
			// Pads the seconds to two digits, so 1 minute 5 seconds shows 1:05.
			if(GameTimeSec < 10)
				timeOfGame.text = GameTimeMin + ":0" + GameTimeSec;
			else
				timeOfGame.text = GameTimeMin + ":" + GameTimeSec;
			
		}
		

        
	}
	
	void GameOver()
	{
		// Freezing time also stops Update's clock and fuel drain.
		Time.timeScale=0;
		NGUITools.SetActive(WinLosePanel, true);
		winLoseScore.text = ""+(int)ScoreDisplay;
		winLosePoints.text = ""+(int)(ScoreDisplay/10);
		
		if(finishgame){
			winLoseLabel.text = "YOU WIN";
			}
		else if(fuelEnds){
			winLoseLabel.text = "YOU LOSE";
			}
	}
	
	
    
	void FixedUpdate()
	{
		float CurrentSpeed = 0;

        // Because && binds tighter than ||, the car counts as out of fuel if it is pitched between
        // 130 and 200 degrees or rolled between 90 and 270 degrees.
        if (tempCar.transform.rotation.eulerAngles.x > 130 
            && tempCar.transform.rotation.eulerAngles.x < 200 
            || tempCar.transform.rotation.eulerAngles.z > 90 
            && tempCar.transform.rotation.eulerAngles.z < 270)
        {
            fuelEnds = true;
        }

        newPosition = tempCar.transform.position;
        
        if (newPosition != oldPosition)
        {
            // Score grows by the world distance moved since the last physics step.
            CurrentSpeed = Vector3.Distance(oldPosition, newPosition);
            oldPosition = newPosition;
        }

        ScoreDisplay += CurrentSpeed;
        score.text = ""+(int)ScoreDisplay;

        // Velocity magnitude is doubled and truncated, so 12.6 units per second shows as 25.
        SpeedDisplay = (int)(tempCar.rigidbody.velocity.magnitude * 2);
        speed.text = ""+SpeedDisplay;

    }


    
}
