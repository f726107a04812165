/*
 * Runs a menu of five panels (main menu, level, car, credits and settings) from a single click
 * handler, and keeps level and car unlocks, their costs, the point balance and the mute state in
 * PlayerPrefs. Start writes the default prefs once, sets the mute icons to match the stored state
 * and hooks MyOnClick onto the buttons. MyOnClick finds the clicked button by its name and then
 * switches panels through ShowGUI, steps the level or car carousel, or runs the unlock dialog.
 * PresentLevel and PresentCar hold the index on show, and both the carousel steps and the unlock
 * steps read it. SelectCarBtn saves both indices to PlayerPrefs before it loads the game scene.
 */
using UnityEngine;

public class gameControllerScript : MonoBehaviour {
	public GameObject mainMenuPanel;
	public GameObject selectLevelPanel;
	public GameObject selectCarPanel;
	public GameObject craditsPanel;
	public GameObject SettingsPanel;
	public GameObject playGameBtn;
	public GameObject selectLevelBtn;
	public GameObject SelectCarBtn;
	public GameObject creditsBtn;
	public GameObject settingsBtn;
	public GameObject carNextBtn;
	public GameObject carPreviousBtn;
	public GameObject levelNextBtn;
	public GameObject levelPreviousBtn;
	public GameObject UnlockLevelBtn;
	public GameObject UnlockCarBtn;
	public GameObject BTMMFSLScBtn;
	public GameObject BTSLFSCScBtn;
	public GameObject BTMMFSeScBtn;
	public GameObject BTMMFCrScBtn;
	public GameObject Scene1Sprite;
	public GameObject Scene2Sprite;
	public GameObject Scene3Sprite;
	public GameObject Car1Sprite;
	public GameObject Car2Sprite;
	public GameObject Car3Sprite;
	/// <summary>
	/// The "has points" and "has not points" objects are shown one at a time by UnlockLevel,
	/// depending on whether the balance covers the cost.
	/// </summary>
	public GameObject HasPointsToUnlockLevel;
	public GameObject HasNotPointsToUnlockLevel;
	/// <summary>
	/// Shows the cost of the level on display, such as "3000  POINTS".
	/// </summary>
	public UILabel pointsReqToUnlockLevel;
	public GameObject yesLevel;
	public GameObject noLevel;
	public GameObject okLevel;
	public GameObject UnlockLevelPanel;

	public GameObject HasPointsToUnlockCar;
	public GameObject HasNotPointsToUnlockCar;
	public UILabel pointsReqToUnlockCar;
	public GameObject yesCar;
	public GameObject noCar;
	public GameObject okCar;
	public GameObject MuteOn;
	public GameObject MuteOff;

	/// <summary>
	/// Both labels show the same balance and are rewritten every frame in Update.
	/// </summary>
	public UILabel pointslabel;
	public UILabel pointslabel1;
	public GameObject UnlockCarPanel;
	int SelectedCar;
	/// <summary>
	/// Index 0 to 2 of the car on display. It picks the Car{n} and CarCost{n} keys and which of the
	/// three car sprites is active.
	/// </summary>
	int PresentCar;
	/// <summary>
	/// Index 0 to 2 of the level on display, used the same way with the Level{n} and LevelCost{n}
	/// keys and the scene sprites.
	/// </summary>
	int PresentLevel;
	// Use this for initialization
	void Start () {
		// PrefSet works as a marker. Until it reads 3 (a missing key reads 0), the defaults are
		// written. The block ends by setting it to 3, so later launches keep the player's
		// purchases.
		if(PlayerPrefs.GetInt("PrefSet") !=3)
		{
			// Only level 0 and car 0 start unlocked.
			PlayerPrefs.SetInt("Level0",1);
			PlayerPrefs.SetInt("Level1",0);
			PlayerPrefs.SetInt("Level2",0);
			
			// Costs are read back as "LevelCost" + index, so level 2 costs 7000.
			PlayerPrefs.SetInt("LevelCost0",1000);
			PlayerPrefs.SetInt("LevelCost1",3000);
			PlayerPrefs.SetInt("LevelCost2",7000);
			
			PlayerPrefs.SetInt("Car0",1);
			PlayerPrefs.SetInt("Car1",0);
			PlayerPrefs.SetInt("Car2",0);
			
			
			PlayerPrefs.SetInt("CarCost0",1000);
			PlayerPrefs.SetInt("CarCost1",4000);
			PlayerPrefs.SetInt("CarCost2",8000);
			
			PlayerPrefs.SetFloat("MusicVolume", 0.7f);
			PlayerPrefs.SetFloat("SoundVolume", 0.7f);
			PlayerPrefs.SetInt("SoundMute", 0);
			PlayerPrefs.SetInt("PrefSet",3);	
		}
		
		// SoundMute 0 shows the MuteOff object. MyOnClick keeps this same mapping whenever either
		// icon is clicked.
		if(PlayerPrefs.GetInt("SoundMute")==0)
		{
			NGUITools.SetActive(MuteOff,true);
			NGUITools.SetActive(MuteOn,false);
		}
		else
		{
			NGUITools.SetActive(MuteOff,false);
			NGUITools.SetActive(MuteOn,true );
		}
		// Each time the scene starts, both carousels go back to the first entry, whatever was
		// chosen before.
		PresentCar=0;
		PresentLevel=0;
		// Every button sends clicks to the one handler, which then tells them apart by name.
		UIEventListener.Get (playGameBtn).onClick += MyOnClick;
		UIEventListener.Get (selectLevelBtn).onClick += MyOnClick;
		UIEventListener.Get (SelectCarBtn).onClick += MyOnClick;
		UIEventListener.Get (creditsBtn).onClick += MyOnClick;
		UIEventListener.Get (settingsBtn).onClick += MyOnClick;
		
		UIEventListener.Get (carNextBtn).onClick += MyOnClick;
		UIEventListener.Get (carPreviousBtn).onClick += MyOnClick;
		UIEventListener.Get (levelNextBtn).onClick += MyOnClick;
		UIEventListener.Get (levelPreviousBtn).onClick += MyOnClick;
		
		UIEventListener.Get (UnlockLevelBtn).onClick += MyOnClick;
		UIEventListener.Get (UnlockCarBtn).onClick += MyOnClick;
		
		UIEventListener.Get (BTMMFSLScBtn).onClick += MyOnClick;
		UIEventListener.Get (BTSLFSCScBtn).onClick += MyOnClick;
		UIEventListener.Get (BTMMFSeScBtn).onClick += MyOnClick;
		UIEventListener.Get (BTMMFCrScBtn).onClick += MyOnClick;
		
		UIEventListener.Get (yesLevel).onClick += MyOnClick;
		UIEventListener.Get (noLevel).onClick += MyOnClick;
		UIEventListener.Get (okLevel).onClick += MyOnClick;
		UIEventListener.Get (yesCar).onClick += MyOnClick;
		UIEventListener.Get (noCar).onClick += MyOnClick;
		UIEventListener.Get (okCar).onClick += MyOnClick;
		UIEventListener.Get (MuteOn).onClick += MyOnClick;
		UIEventListener.Get (MuteOff).onClick += MyOnClick;

		
		
	}
	void MyOnClick(GameObject other)
	{
		// The branches compare names, so the buttons need distinct names. A clicked object whose
		// name matches several fields always takes the first matching branch.
		if(other.gameObject.name == playGameBtn.name)
		{
			ShowAdsInSequance.showNextAd(1);
			ShowGUI("SL");
		}
		else if(other.gameObject.name == selectLevelBtn.name)
		{	
			// The level panel's confirm button moves on to the car panel ("SC"). Play begins from
			// the car panel's button below.
			ShowGUI("SC");
		}
		else if(other.gameObject.name == SelectCarBtn.name)
		{
			// The chosen car and level are saved to PlayerPrefs before the scene load replaces
			// this menu.
			PlayerPrefs.SetInt("SelectedCar",PresentCar);
			PlayerPrefs.SetInt("PresentLevel",PresentLevel);
			ShowAdsInSequance.showNextAd(1);
			Application.LoadLevel("Melvavex Hill Climbing");
		}
		else if(other.gameObject.name == creditsBtn.name)
		{
			ShowAdsInSequance.showNextAd(1);
			ShowGUI("CP");
		}
		else if(other.gameObject.name == settingsBtn.name)
		{
			ShowAdsInSequance.showNextAd(1);
			ShowGUI("SP");
		}
		else if(other.gameObject.name == carNextBtn.name)
		{
			NextCar();
		}
		else if(other.gameObject.name == carPreviousBtn.name)
		{
			PreviousCar();
		}
		else if(other.gameObject.name == levelNextBtn.name)
		{
			NextLevel();
		}
		else if(other.gameObject.name == levelPreviousBtn.name)
		{
			PreviousLevel();
		}
		else if(other.gameObject.name == UnlockLevelBtn.name)
		{
			UnlockLevel();
		}
		else if(other.gameObject.name == UnlockCarBtn.name)
		{
			UnlockCar();
		}
		else if(other.gameObject.name == BTMMFSLScBtn.name)
		{
			// The back buttons pass 0 to showNextAd, while forward navigation passes 1; this one and
			// the credits and settings ones return to the main menu, BTSLFSCScBtn to the level panel.
			ShowAdsInSequance.showNextAd(0);
			ShowGUI("MM");
		}
		else if(other.gameObject.name == BTSLFSCScBtn.name)
		{
			ShowAdsInSequance.showNextAd(0);
			ShowGUI("SL");
			}
		else if(other.gameObject.name == BTMMFSeScBtn.name)
		{
			ShowAdsInSequance.showNextAd(0);
			ShowGUI("MM");
			}
		else if(other.gameObject.name == BTMMFCrScBtn.name)
		{
			ShowAdsInSequance.showNextAd(0);
			ShowGUI("MM");
			}
		else if(other.gameObject.name == yesLevel.name)
		{
			yesOfLevel();
		}
		else if(other.gameObject.name == noLevel.name || other.gameObject.name == okLevel.name)
		{
			NoOkOfLevel();
		}
		else if(other.gameObject.name == yesCar.name)
		{
			yesOfCar();
		}
		else if(other.gameObject.name == noCar.name || other.gameObject.name == okCar.name)
		{
			NoOkOfCar();
		}
		else if(other.gameObject.name == MuteOn.name)
		{
			// Clicking the visible MuteOn icon swaps it for MuteOff and stores 0, the same pairing
			// Start uses.
			NGUITools.SetActive(MuteOff,true);
			NGUITools.SetActive(MuteOn,false);
			PlayerPrefs.SetInt("SoundMute", 0);
		}
		else if(other.gameObject.name == MuteOff.name)
		{
			// Clicking MuteOff does the reverse and stores 1.
			NGUITools.SetActive(MuteOff,false);
			NGUITools.SetActive(MuteOn,true);
			PlayerPrefs.SetInt("SoundMute", 1);
		}
		
	}
	
	/// <summary>
	/// Turns on the panel named by the code and turns off the other four. ShowGUI("SL") leaves only
	/// the level panel active, and an unknown code hides all five.
	/// </summary>
	void ShowGUI(string scene)
	{
		if(scene == "MM")
		{
			NGUITools.SetActive(mainMenuPanel,true);
		}
		else
		{
			NGUITools.SetActive(mainMenuPanel,false);
		}
		if(scene == "SL")
		{
			NGUITools.SetActive(selectLevelPanel,true);
		}
		else
		{
			NGUITools.SetActive(selectLevelPanel,false);
		}
		if(scene == "SC")
		{
			NGUITools.SetActive(selectCarPanel,true);
		}
		else
		{
			NGUITools.SetActive(selectCarPanel,false);
		}
		if(scene == "CP")
		{
			NGUITools.SetActive(craditsPanel,true);
		}
		else
		{
			NGUITools.SetActive(craditsPanel,false);
		}	
		if(scene == "SP")
		{
			NGUITools.SetActive(SettingsPanel,true);
		}
		else
		{
			NGUITools.SetActive(SettingsPanel,false);
		}	
	}

	/// <summary>
	/// Used by both No and OK. It closes the dialog and changes no prefs.
	/// </summary>
	void NoOkOfLevel()
	{
		NGUITools.SetActive(UnlockLevelPanel,false);
	}
	
	/// <summary>
	/// Takes the level's cost from the balance, marks it unlocked, and swaps the Unlock button for
	/// the Select button. There is no balance check here, because UnlockLevel shows Yes only when
	/// the balance covers the cost. For example, 3500 points and level 1 at 3000 leave 500, and
	/// Level1 becomes 1.
	/// </summary>
	void yesOfLevel()
	{
		NGUITools.SetActive(selectLevelBtn,true);
		NGUITools.SetActive(UnlockLevelBtn,false);
		
		NGUITools.SetActive(UnlockLevelPanel,false);
		PlayerPrefs.SetInt("PlayerPoints",PlayerPrefs.GetInt("PlayerPoints")-PlayerPrefs.GetInt("LevelCost"+PresentLevel));
		PlayerPrefs.SetInt("Level"+PresentLevel,1);
	}
	/// <summary>
	/// Opens the dialog with the cost filled in. It then shows Yes/No when the player can afford
	/// the level, or only OK when they can't.
	/// </summary>
	void UnlockLevel()
	{
		NGUITools.SetActive(UnlockLevelPanel,true);
		
		pointsReqToUnlockLevel.text = ""+PlayerPrefs.GetInt("LevelCost"+PresentLevel)+"  POINTS";
		
		// A balance equal to the cost is enough, e.g. 1000 points buy the 1000-point level.
		if(PlayerPrefs.GetInt("PlayerPoints")>= PlayerPrefs.GetInt("LevelCost"+PresentLevel))
		{
			NGUITools.SetActive(HasPointsToUnlockLevel,true);
			NGUITools.SetActive(HasNotPointsToUnlockLevel,false);
			NGUITools.SetActive(okLevel,false);
			NGUITools.SetActive(yesLevel,true);
			NGUITools.SetActive(noLevel,true);
		}
		else
		{
			NGUITools.SetActive(HasPointsToUnlockLevel,false);
			NGUITools.SetActive(HasNotPointsToUnlockLevel,true);
			NGUITools.SetActive(okLevel,true);
			NGUITools.SetActive(yesLevel,false);
			NGUITools.SetActive(noLevel,false);
		}
	}
	
	
	
	
	//-------------Cars----------------
	void NoOkOfCar()
	{
		NGUITools.SetActive(UnlockCarPanel,false);
	}
	
	/// <summary>
	/// Works like yesOfLevel for cars. With 5000 points, buying car 1 at 4000 leaves 1000 and sets
	/// Car1 to 1.
	/// </summary>
	void yesOfCar()
	{
		NGUITools.SetActive(SelectCarBtn,true);
		NGUITools.SetActive(UnlockCarBtn,false);
		
		NGUITools.SetActive(UnlockCarPanel,false);
		PlayerPrefs.SetInt("PlayerPoints",PlayerPrefs.GetInt("PlayerPoints")-PlayerPrefs.GetInt("CarCost"+PresentCar));
		PlayerPrefs.SetInt("Car"+PresentCar,1);
	}
	/// <summary>
	/// Works like UnlockLevel, but with the car cost keys and the car dialog objects.
	/// </summary>
	void UnlockCar()
	{
		NGUITools.SetActive(UnlockCarPanel,true);
		
		pointsReqToUnlockCar.text = ""+PlayerPrefs.GetInt("CarCost"+PresentCar)+"  POINTS";
		
		// Again a balance equal to the cost is enough: 4000 points buy the 4000-point car.
		if(PlayerPrefs.GetInt("PlayerPoints")>= PlayerPrefs.GetInt("CarCost"+PresentCar))
		{
			NGUITools.SetActive(HasPointsToUnlockCar,true);
			NGUITools.SetActive(HasNotPointsToUnlockCar,false);
			NGUITools.SetActive(okCar,false);
			NGUITools.SetActive(yesCar,true);
			NGUITools.SetActive(noCar,true);
		}
		else
		{
			NGUITools.SetActive(HasPointsToUnlockCar,false);
			NGUITools.SetActive(HasNotPointsToUnlockCar,true);
			NGUITools.SetActive(okCar,true);
			NGUITools.SetActive(yesCar,false);
			NGUITools.SetActive(noCar,false);
		}
		
	}
	
	
	/// <summary>
	/// Checks the unlock state of the car about to be shown (PresentCar + 1) before stepping, so
	/// the Select or Unlock button matches the new car.
	/// </summary>
	void NextCar()
	{
		if(PlayerPrefs.GetInt("Car"+(PresentCar+1))==1)
		{
			NGUITools.SetActive(SelectCarBtn,true);
			NGUITools.SetActive(UnlockCarBtn,false);
		}
		else
		{
			NGUITools.SetActive(SelectCarBtn,false);
			NGUITools.SetActive(UnlockCarBtn,true);
		}
		
		
		NGUITools.SetActive(carPreviousBtn,true);
		
		// This is tested before the index changes: stepping from 1 to 2 hides Next, because 2 is
		// the last car. When already at 2, neither branch below changes the index.
		if(PresentCar==1)
		{
			NGUITools.SetActive(carNextBtn,false);
		}
		if(PresentCar==0)
		{
			NGUITools.SetActive(Car1Sprite,false);
			NGUITools.SetActive(Car2Sprite,true);
			NGUITools.SetActive(Car3Sprite,false);
			PresentCar=1;
		}
		else if(PresentCar==1)
		{
			NGUITools.SetActive(Car1Sprite,false);
			NGUITools.SetActive(Car2Sprite,false);
			NGUITools.SetActive(Car3Sprite,true);
			PresentCar=2;
		}
	}
	/// <summary>
	/// Mirrors NextCar. It checks car PresentCar - 1, shows Next again, and hides Previous when
	/// stepping from 1 to 0.
	/// </summary>
	void PreviousCar()
	{
		if(PlayerPrefs.GetInt("Car"+(PresentCar-1))==1)
		{
			NGUITools.SetActive(SelectCarBtn,true);
			NGUITools.SetActive(UnlockCarBtn,false);
		}
		else
		{
			NGUITools.SetActive(SelectCarBtn,false);
			NGUITools.SetActive(UnlockCarBtn,true);
		}
		NGUITools.SetActive(carNextBtn,true);
		
		if(PresentCar==1)
		{
			NGUITools.SetActive(carPreviousBtn,false);
		}
		
		if(PresentCar==2)
		{
			NGUITools.SetActive(Car1Sprite,false);
			NGUITools.SetActive(Car2Sprite,true);
			NGUITools.SetActive(Car3Sprite,false);
			PresentCar=1;
		}
		else if(PresentCar==1)
		{
			NGUITools.SetActive(Car1Sprite,true);
			NGUITools.SetActive(Car2Sprite,false);
			NGUITools.SetActive(Car3Sprite,false);
			PresentCar=0;
		}
	}
	
	
	/// <summary>
	/// Works like NextCar for levels. It checks Level{PresentLevel + 1}, swaps the scene sprites,
	/// and hides Next when moving from 1 to 2.
	/// </summary>
	void NextLevel()
	{
		if(PlayerPrefs.GetInt("Level"+(PresentLevel+1))==1)
		{
			NGUITools.SetActive(selectLevelBtn,true);
			NGUITools.SetActive(UnlockLevelBtn,false);
		}
		else
		{
			NGUITools.SetActive(selectLevelBtn,false);
			NGUITools.SetActive(UnlockLevelBtn,true);
		}
		
		
		NGUITools.SetActive(levelPreviousBtn,true);
		
		if(PresentLevel==1)
		{
			NGUITools.SetActive(levelNextBtn,false);
		}
		if(PresentLevel==0)
		{
			NGUITools.SetActive(Scene1Sprite,false);
			NGUITools.SetActive(Scene2Sprite,true);
			NGUITools.SetActive(Scene3Sprite,false);
			PresentLevel=1;
		}
		else if(PresentLevel==1)
		{
			NGUITools.SetActive(Scene1Sprite,false);
			NGUITools.SetActive(Scene2Sprite,false);
			NGUITools.SetActive(Scene3Sprite,true);
			PresentLevel=2;
		}
	}
	/// <summary>
	/// Works like PreviousCar for levels. Previous is hidden when stepping from level 1 to level 0.
	/// </summary>
	void PreviousLevel()
	{
		if(PlayerPrefs.GetInt("Level"+(PresentLevel-1))==1)
		{
			NGUITools.SetActive(selectLevelBtn,true);
			NGUITools.SetActive(UnlockLevelBtn,false);
		}
		else
		{
			NGUITools.SetActive(selectLevelBtn,false);
			NGUITools.SetActive(UnlockLevelBtn,true);
		}
		
		NGUITools.SetActive(levelNextBtn,true);
		
		if(PresentLevel==1)
		{
			NGUITools.SetActive(levelPreviousBtn,false);
		}
		
		if(PresentLevel==2)
		{
			NGUITools.SetActive(Scene1Sprite,false);
			NGUITools.SetActive(Scene2Sprite,true);
			NGUITools.SetActive(Scene3Sprite,false);
			PresentLevel=1;
		}
		else if(PresentLevel==1)
		{
			NGUITools.SetActive(Scene1Sprite,true);
			NGUITools.SetActive(Scene2Sprite,false);
			NGUITools.SetActive(Scene3Sprite,false);
			PresentLevel=0;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	// Because the labels are refreshed every frame, the points spent in yesOfLevel or yesOfCar
	// show up at once.
	pointslabel.text=""+PlayerPrefs.GetInt("PlayerPoints");
	pointslabel1.text=""+PlayerPrefs.GetInt("PlayerPoints");
		
		// GetKey is true for as long as Escape is held, and the app quits on the first such frame.
		if(Input.GetKey("escape")) 
		{
			Application.Quit();	
		}
	}
}
