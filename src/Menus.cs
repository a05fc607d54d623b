/*
 * Runs the title-screen menus of an NGUI interface. Start finds every panel, widget and background
 * by name, hooks the button clicks, hides everything but the start screen, scales the backgrounds
 * to the screen aspect and loads saved settings into the widgets. Button handlers only set
 * CurrentMenu. OnGUI, run on every GUI event, then calls the matching GUI_* method, which shows
 * one panel and background and hides the others. A set of settings fields is kept in step with
 * PlayerPrefs and the widgets: UpdateSetting reads them, and Save and Reset write them. New Game
 * and the level buttons end by scheduling Load, which switches to MainScene.
 */
using UnityEngine;

public class Menus : MonoBehaviour {
	
	#region State variables
	//=================================================================
	
	public MenuType CurrentMenu; //To hold what window or menu is active
	
	#endregion
	
	#region Menu Objects
	//=================================================================
	
	//=================================================================
	// UI elements for new name 
	private UIInput UI_playerName;
	
	//=================================================================
	// Sliders on Settings page
	private UISlider UI_turtleSpeed;
	/// <summary>
	/// The sliders hold 0 to 1 values. GUI_Settings maps these to whole numbers from 1 to 10, and
	/// UpdateSetting maps stored numbers back by dividing by ten.
	/// </summary>
	private UISlider UI_octopusSpeed;
	private UISlider UI_numberOfLives;
	
	//=================================================================	
	// Checkboxes on Settings page
	private UICheckbox UI_allowTurtleShot;
	private UICheckbox UI_adjustDifficulty;
	private UICheckbox UI_music;
	private UICheckbox UI_background;
	/// <summary>
	/// Each trio (easy/medium/hard and few/some/many) is read in that order by GUI_Settings and
	/// gives 0, 1 or 2, and the first checked box in the trio wins.
	/// </summary>
	private UICheckbox UI_difficultyLevel_easy;
	private UICheckbox UI_difficultyLevel_medium;
	private UICheckbox UI_difficultyLevel_hard;
	private UICheckbox UI_numOfTurtles_few;
	private UICheckbox UI_numOfTurtles_some;
	private UICheckbox UI_numOfTurtles_many;
	
	//=================================================================
	// Buttons on Settings page
	private GameObject UI_Button_Settings_Save;
	private GameObject UI_Button_Settings_Reset;
	private GameObject UI_Button_Settings_Cancel;
	private GameObject UI_Button_Main_About;
	private GameObject UI_Button_Main_Help;
	private GameObject UI_Button_Main_HighScores;
	private GameObject UI_Button_Main_NewGame;
	private GameObject UI_Button_Main_Settings;
	private GameObject UI_Button_About_Back;
	private GameObject UI_Button_Help_Back;
	private GameObject UI_Button_HighScores_Back;
	
	//================================================================
	//new buttons
	private GameObject Button_Begineer; 
	private GameObject Button_Experienced;
	private GameObject Button_Expert;



	//================================================================
	//Panels
	private GameObject Panel_Main;
	/// <summary>
	/// Panels are switched on and off as a set by the GUI_* methods. Panel_SelectLevel is only
	/// touched by Start and GUI_LevelSelection.
	/// </summary>
	private GameObject Panel_Settings;
	private GameObject Panel_HighScores;
	private GameObject Panel_Help;
	private GameObject Panel_About;
	private GameObject Panel_StartScreen;
	private GameObject Panel_SelectLevel;
	
	//=================================================================
	private GameObject Background_Main;
	/// <summary>
	/// Backgrounds are scaled once in Start and shown one at a time next to their panel. Settings
	/// and High Scores both use Background_Highscores.
	/// </summary>
	private GameObject Background_About;
	private GameObject Background_Help;
	private GameObject Background_StartScreen;
	private GameObject Background_Highscores;
	

	//High Scores objects
	private UILabel UI_HighScores1_PlayerName;
	/// <summary>
	/// Rows 1 to 5 are filled by GUI_HighScores from the HScores and HScoresPlayer strings.
	/// </summary>
	private UILabel UI_HighScores1_Ranking; 
	private UILabel UI_HighScores1_Score;
	
	private UILabel UI_HighScores2_PlayerName;
	private UILabel UI_HighScores2_Ranking;
	private UILabel UI_HighScores2_Score;
	
	private UILabel UI_HighScores3_PlayerName;
	private UILabel UI_HighScores3_Ranking;
	private UILabel UI_HighScores3_Score;
	
	private UILabel UI_HighScores4_PlayerName;
	private UILabel UI_HighScores4_Ranking;
	private UILabel UI_HighScores4_Score;
	

	private UILabel UI_HighScores5_PlayerName;
	private UILabel UI_HighScores5_Ranking;
	private UILabel UI_HighScores5_Score;

    private GameObject UI_Button_Play;
    private GameObject UI_Button_Difficulty;
    private GameObject UI_Button_Options;

	/// <summary>
	/// Hidden in Start and shown just before a scene load is scheduled.
	/// </summary>
	private GameObject Label_Loading;
	
	//=================================================================
	//High Scores
	private string HScores1;
	/// <summary>
	/// Score text for ranks 1 to 5, read from the stored keys 0HScore to 4HScore by
	/// GUI_Highscores_Update.
	/// </summary>
	private string HScores2;
	private string HScores3;
	private string HScores4;
	private string HScores5;
	
	//player Names
	private string HScoresPlayer1;
	private string HScoresPlayer2;
	private string HScoresPlayer3;
	private string HScoresPlayer4;
	private string HScoresPlayer5;

	//=================================================================
	//settings
	private string playerName;
	/// <summary>
	/// These fields are filled from PlayerPrefs by UpdateSetting, refreshed from the widgets by
	/// GUI_Settings on every GUI pass while Settings is current, and written back by
	/// GUI_Settings_Save.
	/// </summary>
	private float turtleSpeed;
	private float octopusSpeed;
	private float numberLives;
	/// <summary>
	/// difficultyLevel uses 0, 1, 2 for easy, medium, hard. numOfTurtles uses 0, 1, 2 for few,
	/// some, many and is stored under the key numberTurtles.
	/// </summary>
	private int difficultyLevel;
	private int numOfTurtles;
	private bool allowTurtleShot;
	private bool adjustDifficulty;
	private bool music;
	private bool background;
	
	#endregion
	
	#region Menu Enumerations
	//=================================================================
	
	public enum MenuType{
		/// <summary>
		/// OnGUI dispatches on these values. NONE draws nothing and leaves the panels as they were.
		/// </summary>
		NONE = 0,
		MainMenu = 1,
	 	Settings = 2,
		HighScores = 3,
		NewGame = 4,
		About = 5,
		Help = 6,
        StartScreen = 7,
        LevelSelection = 8
	};
	#endregion
	
	#region Unity Built-in functions
	//===============================================================
	
	// Use this for initialization
	void Start () {
		// GameObject.Find only returns active objects, so all these panels, widgets and labels
		// must be active in the scene when Start runs. They are hidden only after they have been
		// found below.
		UI_playerName = GameObject.Find("PlayerName").GetComponent<UIInput>();
		
		//Pulling objects inside level selection
		UI_difficultyLevel_easy = GameObject.Find("Checkbox_Easy").GetComponent<UICheckbox>();
		UI_difficultyLevel_medium = GameObject.Find("Checkbox_Medium").GetComponent<UICheckbox>();
		UI_difficultyLevel_hard = GameObject.Find("Checkbox_Hard").GetComponent<UICheckbox>();
		UI_numOfTurtles_few = GameObject.Find("Checkbox_Few").GetComponent<UICheckbox>();
		UI_numOfTurtles_some = GameObject.Find("Checkbox_Some").GetComponent<UICheckbox>();
		UI_numOfTurtles_many = GameObject.Find("Checkbox_Many").GetComponent<UICheckbox>();
		
		UI_turtleSpeed = GameObject.Find("Slider_TurtleSpeed").GetComponent<UISlider>();
		UI_octopusSpeed = GameObject.Find("Slider_OctopusSpeed").GetComponent<UISlider>();
		UI_numberOfLives = GameObject.Find("Slider_NOL").GetComponent<UISlider>();
		
		UI_allowTurtleShot = GameObject.Find("Checkbox_Shotback").GetComponent<UICheckbox>();
		UI_adjustDifficulty = GameObject.Find("Checkbox_AdjustDifficulty").GetComponent<UICheckbox>();
		UI_music = GameObject.Find("Checkbox_Music").GetComponent<UICheckbox>();
		UI_background = GameObject.Find("Checkbox_Background").GetComponent<UICheckbox>();
		
		UI_Button_Settings_Save = GameObject.Find("Button_Save");
		UI_Button_Settings_Reset = GameObject.Find("Button_Reset");
		UI_Button_Settings_Cancel = GameObject.Find("Button_Cancel");
		UI_Button_Main_About = GameObject.Find("Button_About");
		UI_Button_Main_Help = GameObject.Find("Button_Help");
		UI_Button_Main_HighScores = GameObject.Find("Button_HighScores");
		UI_Button_Main_NewGame = GameObject.Find("Button_NewGame");
		UI_Button_Main_Settings = GameObject.Find("Button_Settings");
		UI_Button_About_Back = GameObject.Find("Button_About_Back");
		UI_Button_HighScores_Back = GameObject.Find("Button_HighScores_Back");
		UI_Button_Help_Back = GameObject.Find("Button_Help_Back");

		Button_Begineer = GameObject.Find ("Button_Begineer");
		Button_Experienced = GameObject.Find ("Button_Experienced");
		Button_Expert = GameObject.Find ("Button_Expert");

		
		Panel_Main = GameObject.Find("Panel_Main");
		Panel_Settings = GameObject.Find("Panel_Settings");
		Panel_HighScores = GameObject.Find("Panel_HighScores");
		Panel_Help = GameObject.Find("Panel_Help");
		Panel_About = GameObject.Find("Panel_About");
		Panel_StartScreen = GameObject.Find ("Panel_StartScreen");
		Panel_SelectLevel = GameObject.Find ("Panel_SelectLevel");
		
		Background_Main = GameObject.Find ("Background_Main");
		Background_About = GameObject.Find ("Background_About");
		Background_Help = GameObject.Find ("Background_Help");
		Background_StartScreen = GameObject.Find ("Background_StartScreen");
		Background_Highscores = GameObject.Find ("Background_Highscores");
		//=================================================================
		//pull the labels from the highscore panel
		UI_HighScores1_PlayerName = GameObject.Find ("HighScore1_PlayerName").GetComponent<UILabel>();
		UI_HighScores1_Ranking = GameObject.Find ("HighScore1_Ranking").GetComponent<UILabel>();
		UI_HighScores1_Score = GameObject.Find ("HighScore1_Score").GetComponent<UILabel>();
		
		UI_HighScores2_PlayerName = GameObject.Find ("HighScore2_PlayerName").GetComponent<UILabel>();
		UI_HighScores2_Ranking = GameObject.Find ("HighScore2_Ranking").GetComponent<UILabel>();
		UI_HighScores2_Score = GameObject.Find ("HighScore2_Score").GetComponent<UILabel>();
		
		UI_HighScores3_PlayerName = GameObject.Find ("HighScore3_PlayerName").GetComponent<UILabel>();
		UI_HighScores3_Ranking = GameObject.Find ("HighScore3_Ranking").GetComponent<UILabel>();
		UI_HighScores3_Score = GameObject.Find ("HighScore3_Score").GetComponent<UILabel>();
		
		UI_HighScores4_PlayerName = GameObject.Find ("HighScore4_PlayerName").GetComponent<UILabel>();
		UI_HighScores4_Ranking = GameObject.Find ("HighScore4_Ranking").GetComponent<UILabel>();
		UI_HighScores4_Score = GameObject.Find ("HighScore4_Score").GetComponent<UILabel>();
		
		UI_HighScores5_PlayerName = GameObject.Find ("HighScore5_PlayerName").GetComponent<UILabel>();
		UI_HighScores5_Ranking = GameObject.Find ("HighScore5_Ranking").GetComponent<UILabel>();
		UI_HighScores5_Score = GameObject.Find ("HighScore5_Score").GetComponent<UILabel>();
		
		
		Label_Loading = GameObject.Find("Label_Loading");
		// Found first and then hidden, so the stored reference can turn it back on later even
		// though Find could no longer return it.
		Label_Loading.SetActive(false);
		
		// Set UI event listeners
		// Settings Menu:
		UIEventListener.Get (UI_Button_Settings_Save).onClick 		= GUI_Settings_Save;
		// Plain assignment replaces any onClick delegate already on these objects rather than
		// adding to it.
		UIEventListener.Get (UI_Button_Settings_Reset).onClick 		= GUI_Settings_Reset;
		UIEventListener.Get (UI_Button_Settings_Cancel).onClick 	= GUI_Settings_Cancel;
		//Main Menu
		UIEventListener.Get (UI_Button_Main_About).onClick 			= ButtonOnClick_Main_About;
		UIEventListener.Get (UI_Button_Main_Help).onClick 			= ButtonOnClick_Main_Help;
		UIEventListener.Get (UI_Button_Main_HighScores).onClick 	= ButtonOnClick_Main_HighScores;
		UIEventListener.Get (UI_Button_Main_NewGame).onClick 		= ButtonOnClick_Main_NewGame;
		UIEventListener.Get (UI_Button_Main_Settings).onClick 		= ButtonOnClick_Main_Settings;
		// The About, High Scores and Help Back buttons share one handler that returns to the main
		// menu.
		UIEventListener.Get (UI_Button_About_Back).onClick 			= ButtonOnClick_Back;
		UIEventListener.Get (UI_Button_HighScores_Back).onClick 	= ButtonOnClick_Back;
		UIEventListener.Get (UI_Button_Help_Back).onClick 			= ButtonOnClick_Back;
		
		//new buttons, for level selection

		UIEventListener.Get (Button_Begineer).onClick 				= ButtonOnClick_Begineer;
		// Each level button stores its own preset and starts loading directly, without passing
		// through the NewGame menu state.
		UIEventListener.Get (Button_Experienced).onClick 			= ButtonOnClick_Experienced;
		UIEventListener.Get (Button_Expert).onClick 				= ButtonOnClick_Expert;

        UI_Button_Play = GameObject.Find("Button_Play");
        UI_Button_Options = GameObject.Find("Button_Options");
        UI_Button_Difficulty = GameObject.Find("Button_Difficulty");

        UIEventListener.Get(UI_Button_Play).onClick          = ButtonOnClick_Play;
        UIEventListener.Get(UI_Button_Options).onClick       = ButtonOnClick_Options;
        UIEventListener.Get(UI_Button_Difficulty).onClick    = ButtonOnClick_Difficulty;
 
		//Diactivate panels on startup
		NGUITools.SetActive (Panel_Main, false);
		// Panel_StartScreen and Background_StartScreen are not hidden here, so the start screen is
		// visible from the first frame.
		NGUITools.SetActive (Panel_Settings, false);
		NGUITools.SetActive (Panel_About, false);
		NGUITools.SetActive (Panel_HighScores, false);
		NGUITools.SetActive (Panel_Help, false);
		NGUITools.SetActive (Panel_SelectLevel, false);
		Background_About.SetActive (false);
		Background_Main.SetActive (false);
		Background_Help.SetActive (false);
		Background_Highscores.SetActive (false);

		// set background scale size to fit to the screen
		if(Camera.main.aspect >= 1.7)
		{
			// The width scale is about the aspect times the fixed height of 9. A 1920x1080 screen
			// has aspect 1.78, so it takes this branch and scale 16 by 9 (16/9 ≈ 1.78).
			Debug.Log ("16:9");			
			Background_Main.transform.localScale = new Vector3 (16, 9, 1);			
			Background_Help.transform.localScale = new Vector3 (16, 9, 1);			
			Background_About.transform.localScale = new Vector3 (16, 9, 1);			
			Background_StartScreen.transform.localScale = new Vector3 (16, 9, 1);			
			Background_Highscores.transform.localScale = new Vector3 (16, 9, 1);			
			Debug.Log ("Resized");		
		}		
		else if(Camera.main.aspect >= 1.6)
		{
			// A 1280x800 screen gives exactly 1.6 and lands here, with width 15 (15/9 ≈ 1.67).
			Debug.Log ("16:10");		
			Background_Main.transform.localScale = new Vector3 (15, 9, 1);			
			Background_Help.transform.localScale = new Vector3 (15, 9, 1);			
			Background_About.transform.localScale = new Vector3 (15, 9, 1);			
			Background_StartScreen.transform.localScale = new Vector3 (15, 9, 1);			
			Background_Highscores.transform.localScale = new Vector3 (15, 9, 1);				
		}		
		else if(Camera.main.aspect >= 1.5)
		{		
			// 13.5/9 = 1.5, matching a 3:2 screen.
			Debug.Log ("3:2");		
			Background_Main.transform.localScale = new Vector3 (13.5f, 9, 1);			
			Background_Help.transform.localScale = new Vector3 (13.5f, 9, 1);			
			Background_About.transform.localScale = new Vector3 (13.5f, 9, 1);			
			Background_StartScreen.transform.localScale = new Vector3 (13.5f, 9, 1);			
			Background_Highscores.transform.localScale = new Vector3 (13.5f, 9, 1);				
		}		
		else if(Camera.main.aspect >= 1.3)
		{
			// 12/9 ≈ 1.33 for 4:3. Aspects under 1.3, such as 5:4 or portrait screens, match no
			// branch and keep the scale set in the scene.
			Debug.Log ("4:3");		
			Background_Main.transform.localScale = new Vector3 (12, 9, 1);			
			Background_Help.transform.localScale = new Vector3 (12, 9, 1);			
			Background_About.transform.localScale = new Vector3 (12, 9, 1);			
			Background_StartScreen.transform.localScale = new Vector3 (12, 9, 1);			
			Background_Highscores.transform.localScale = new Vector3 (12, 9, 1);
		}
		
		//updates high scores panel to diplay correct scores on startup
		GUI_Highscores_Update ();
		
		//This function call will initialize all the gui settings	
		UpdateSetting();

		//Activate start screen panels on startup
		CurrentMenu = MenuType.StartScreen;
	}
	
	// Update is called once per frame
	void Update () {	
		
	}


	/// <summary>
	/// Unity calls OnGUI for each GUI event, often several times per frame, so the selected GUI_*
	/// method reapplies its panel state again and again rather than once per menu change. Button
	/// handlers only set CurrentMenu, and the next pass here does the switching.
	/// </summary>
	void OnGUI () {
		// Two NGUI objects per delegate initialization, executed onclick;
		// see NGUI <Event Notification System>.
		
		// all gui is handled from this function, sets the gui state is a switch that controlles what the GUI looks like at that moment
		// these are called during start and when the player clicks a button
		
		// Select layout.		
		switch (CurrentMenu)
		{		
			case MenuType.NONE:
				break;				
			case MenuType.MainMenu: 
				GUI_MainMenu();
				break;			
			case MenuType.Settings: 
				GUI_Settings();
				break;						
			case MenuType.HighScores:
				GUI_HighScores();
				break;				
			case MenuType.NewGame:
				GUI_NewGame();
				break;				
			case MenuType.Help: 
				GUI_Help();
				break;			
			case MenuType.About: 
				GUI_About();
				break;				
			case MenuType.StartScreen:
				GUI_StartScreen ();
				break;				
			case MenuType.LevelSelection:
				GUI_LevelSelection();
				break;			
			default:
				// Reached only for values outside the declared members, such as an int cast to
				// MenuType.
				throw new UnityException("Unimplemented menu: "+CurrentMenu);		
		}
	}	
	
	//=================================================================
	//Gui functions
	//activates main menu panel, deactivates other panels
	private void GUI_MainMenu()
	{
		//Activate main panel only
		NGUITools.SetActive (Panel_Main, true);
		// Background_Main is the only background left on. The same one-on, rest-off pattern
		// repeats in the Help, About and StartScreen methods.
		NGUITools.SetActive (Panel_Settings, false);
		NGUITools.SetActive (Panel_About, false);
		NGUITools.SetActive (Panel_HighScores, false);
		NGUITools.SetActive (Panel_Help, false);
		NGUITools.SetActive (Panel_StartScreen, false);

		Background_Main.SetActive (true);
		Background_Help.SetActive (false);
		Background_About.SetActive (false);
		Background_StartScreen.SetActive (false);
		Background_Highscores.SetActive (false);
		
	}
	
	//activates settings menu panel, deactivates other panels
	private void GUI_Settings()
	{
		//Activate settings panel only
		NGUITools.SetActive (Panel_Main, false);
		// Besides showing the panel, this copies every widget into the settings fields on each
		// pass, so the fields track what the widgets show when Save is clicked.
		NGUITools.SetActive (Panel_Settings, true);
		NGUITools.SetActive (Panel_About, false);
		NGUITools.SetActive (Panel_HighScores, false);
		NGUITools.SetActive (Panel_Help, false);
		NGUITools.SetActive (Panel_StartScreen, false);


		Background_Main.SetActive (false);
		Background_Help.SetActive (false);
		Background_About.SetActive (false);
		Background_StartScreen.SetActive (false);
		Background_Highscores.SetActive (true);

		//player name string value is updated when text field is modified
		playerName = UI_playerName.text;
		
		//get checkbox for difficulty level
		if(UI_difficultyLevel_easy.isChecked){
			// If no box in the trio is checked, difficultyLevel keeps its previous value. The same
			// holds for numOfTurtles below.
			difficultyLevel = 0;
		} else if(UI_difficultyLevel_medium.isChecked){
			difficultyLevel = 1;
		} else if(UI_difficultyLevel_hard.isChecked){			
			difficultyLevel = 2;
		}
		
		//get checkbox for number of turtles
		if(UI_numOfTurtles_few.isChecked){
			numOfTurtles = 0;
		} else if(UI_numOfTurtles_some.isChecked){
			numOfTurtles = 1;
		} else if(UI_numOfTurtles_many.isChecked){			
			numOfTurtles = 2;
		}			
		
		//Update slider bars values as int
		turtleSpeed = (int)Mathf.Lerp(1, 10, UI_turtleSpeed.sliderValue);
		// Lerp maps 0 to 1 onto 1 to 10, and the cast truncates. A slider at 0.3 gives 1 + 9 × 0.3
		// = 3.7, stored as 3, which matches the 3 that UpdateSetting turned into 0.3. A slider at
		// 0 gives 1 and a slider at 1 gives 10.
		octopusSpeed = (int)Mathf.Lerp(1, 10, UI_octopusSpeed.sliderValue);
		numberLives = (int)Mathf.Lerp(1, 10, UI_numberOfLives.sliderValue);
		
		//get Checkboxes
		allowTurtleShot = UI_allowTurtleShot.isChecked;
		adjustDifficulty = UI_adjustDifficulty.isChecked;
		music = UI_music.isChecked;
		background = UI_background.isChecked;
	}
	
	//activates high score panel, deactivates other panels
	private void GUI_HighScores()
	{
		NGUITools.SetActive (Panel_Main, false);
		NGUITools.SetActive (Panel_Settings, false);
		NGUITools.SetActive (Panel_About, false);
		NGUITools.SetActive (Panel_HighScores, true);
		NGUITools.SetActive (Panel_Help, false);
		NGUITools.SetActive (Panel_StartScreen, false);

		Background_Main.SetActive (false);
		Background_Help.SetActive (false);
		Background_About.SetActive (false);
		Background_StartScreen.SetActive (false);
		Background_Highscores.SetActive (true);

		// Scores are reread from PlayerPrefs on every pass while this menu is current. Absent
		// entries show as N/A with a score of 0.
		GUI_Highscores_Update ();
		UI_HighScores1_PlayerName.text = HScoresPlayer1;
		// Rank text is fixed. Row n shows the entries stored under key index n − 1.
		UI_HighScores1_Ranking.text = "1";
		UI_HighScores1_Score.text = HScores1;
		
		UI_HighScores2_PlayerName.text = HScoresPlayer2;
		UI_HighScores2_Ranking.text = "2";
		UI_HighScores2_Score.text = HScores2;	
		
		UI_HighScores3_PlayerName.text = HScoresPlayer3;
		UI_HighScores3_Ranking.text = "3";
		UI_HighScores3_Score.text = HScores3;

		UI_HighScores4_PlayerName.text = HScoresPlayer4;
		UI_HighScores4_Ranking.text = "4";
		UI_HighScores4_Score.text = HScores4;

		UI_HighScores5_PlayerName.text = HScoresPlayer5;
		UI_HighScores5_Ranking.text = "5";
		UI_HighScores5_Score.text = HScores5;

	}
	
	//activates new game panel, deactivates other panels as needed
	private void GUI_NewGame()
	{
		//if first time player, switch to level selection screen
		if (PlayerPrefs.GetInt("FirstTimePlayer", 1) == 1)
		{
			// GetInt returns the default 1 when the key has never been written, so only the first
			// New Game on this device goes to level selection. Clearing the flag first keeps later
			// visits from routing there again.
			PlayerPrefs.SetInt("FirstTimePlayer", 0);
			// Changing CurrentMenu here makes the next OnGUI pass draw GUI_LevelSelection instead
			// of coming back to this method.
			CurrentMenu = MenuType.LevelSelection;
			
		}
		
		//start game if level has been selected
		else
		{
			//activated loading text after buttons are clicked and some seconds before the level loads
			Label_Loading.SetActive(true);
			
			// Load runs after a 0.01 second delay, so the loading label can be drawn before the
			// scene switch.
			Invoke ("Load", 0.01f);
		}
	}
	
	//activates level selection panel, deactivates other panels as needed
	private void GUI_LevelSelection()
	{
		// Only these three panels are changed. Other panels and the backgrounds stay as the
		// previous menu left them.
		NGUITools.SetActive (Panel_Main, false);
		NGUITools.SetActive (Panel_SelectLevel, true);
		NGUITools.SetActive (Panel_StartScreen, false);
	}
	
	//this function is call through invoke in GUI_NewGame() sequence, actually starts the game
	void Load()
	{
		
		//load the main scene
		Application.LoadLevel ("MainScene");
	}
	
	//activates help panel, deactivates other panels as needed
	private void GUI_Help()
	{
		NGUITools.SetActive (Panel_Main, false);
		NGUITools.SetActive (Panel_Settings, false);
		NGUITools.SetActive (Panel_About, false);
		NGUITools.SetActive (Panel_HighScores, false);
		NGUITools.SetActive (Panel_Help, true);
		NGUITools.SetActive (Panel_StartScreen, false);


		Background_Main.SetActive (false);
		Background_Help.SetActive (true);
		Background_About.SetActive (false);
		Background_StartScreen.SetActive (false);
		Background_Highscores.SetActive (false);
	}
	
	//activates about panel, deactivates other panels as needed
	private void GUI_About()
	{

		NGUITools.SetActive (Panel_Main, false);
		NGUITools.SetActive (Panel_Settings, false);
		NGUITools.SetActive (Panel_About, true);
		NGUITools.SetActive (Panel_HighScores, false);
		NGUITools.SetActive (Panel_Help, false);
		NGUITools.SetActive (Panel_StartScreen, false);

		Background_Main.SetActive (false);
		Background_Help.SetActive (false);
		Background_About.SetActive (true);
		Background_StartScreen.SetActive (false);
		Background_Highscores.SetActive (false);
	}
	
	//activates start screen panel, deactivates other panels as needed
	private void GUI_StartScreen()
	{
		
		NGUITools.SetActive (Panel_Main, false);
		NGUITools.SetActive (Panel_Settings, false);
		NGUITools.SetActive (Panel_About, false);
		NGUITools.SetActive (Panel_HighScores, false);
		NGUITools.SetActive (Panel_Help, false);
		NGUITools.SetActive (Panel_StartScreen, true);

		Background_Main.SetActive (false);
		Background_Help.SetActive (false);
		Background_About.SetActive (false);
		Background_StartScreen.SetActive (true);
		Background_Highscores.SetActive (false);		
	}	
	
	//=================================================================
	//button function callbacks
	private void ButtonOnClick_Main_Settings(GameObject UI_Button_Main_Settings)
	{
		// Handlers only change CurrentMenu. The visible change happens on the next OnGUI pass.
		CurrentMenu = MenuType.Settings;
	}
	
	private void ButtonOnClick_Main_About(GameObject UI_Button_Main_About)
	{
		CurrentMenu = MenuType.About;		
	}
	
	private void ButtonOnClick_Main_HighScores(GameObject UI_Button_Main_HighScores)
	{
		CurrentMenu = MenuType.HighScores;		
	}
	
	private void ButtonOnClick_Main_NewGame(GameObject UI_Button_Main_NewGame)
	{		
		// Play and New Game set accessFromPlay to true and Difficulty sets it to false. The static
		// flag on Octopus therefore tells which of these buttons led toward the game.
		Octopus.accessFromPlay = true;
		CurrentMenu = MenuType.NewGame;	
	}
	
	private void ButtonOnClick_Main_Help(GameObject UI_Button_Main_Help)
	{		
		CurrentMenu = MenuType.Help;	
	}
	
	private void ButtonOnClick_Back(GameObject UI_Button_Back)
	{		
		// Shared by the About, High Scores and Help Back buttons.
		CurrentMenu = MenuType.MainMenu;	
	}

    private void ButtonOnClick_Play(GameObject UI_Button_Play)
    {
        Octopus.accessFromPlay = true;
        CurrentMenu = MenuType.NewGame;
    }

    private void ButtonOnClick_Options(GameObject UI_Button_Options)
    {
        // Options opens the main menu, which leads to Settings, Help, About, High Scores and New
        // Game.
        CurrentMenu = MenuType.MainMenu;
    }

    private void ButtonOnClick_Difficulty(GameObject UI_Button_Difficulty)
    {
        // Goes to level selection regardless of the FirstTimePlayer flag that GUI_NewGame checks.
        CurrentMenu = MenuType.LevelSelection;
        Octopus.accessFromPlay = false;
    }

	//=================================================================
	//button function callbacks in the new level selection screen
	private void ButtonOnClick_Begineer(GameObject Button_Begineer)
	{
		// These are the same PlayerPrefs keys the Settings page uses, so each level preset
		// overwrites the saved allowTurtleShot and difficultyLevel choices.
		PlayerPrefs.SetInt("allowTurtleShot", 0);
		PlayerPrefs.SetInt ("difficultyLevel", 0);
		// The three level buttons set the static Octopus.level to 0, 4 and 1 respectively before
		// the scene loads.
		Octopus.level = 0;
		
		// The loading label and delayed Load repeat the tail of GUI_NewGame.
		Label_Loading.SetActive(true);
		Invoke ("Load", 0.01f);
	}

	private void ButtonOnClick_Experienced(GameObject Button_Experienced)
	{
		PlayerPrefs.SetInt("allowTurtleShot", 1);
		PlayerPrefs.SetInt ("difficultyLevel", 0);
		Octopus.level = 4;
		
		Label_Loading.SetActive(true);
		Invoke ("Load", 0.01f);

	}

	private void ButtonOnClick_Expert(GameObject Button_Expert)
	{
		PlayerPrefs.SetInt("allowTurtleShot", 1);
		PlayerPrefs.SetInt ("difficultyLevel", 2);
		Octopus.level = 1;
		
		Label_Loading.SetActive(true);
		Invoke ("Load", 0.01f);
	}
	
	//=================================================================
	//upadtes all settings for the new game
	private void UpdateSetting()
	{
		//setting initialized at the game start up, sets default values for the player
		playerName 			= PlayerPrefs.GetString("PlayerName", 	"Player Name" );
		// Each read falls back to its default when the key is absent. A fresh install therefore
		// gets Player Name, turtle speed 3, octopus speed 5, easy, some turtles and 3 lives, with
		// all four booleans on. These defaults match what GUI_Settings_Reset writes.
		turtleSpeed 		= PlayerPrefs.GetFloat ("turtleSpeed", 	3);
		octopusSpeed 		= PlayerPrefs.GetFloat ("octopusSpeed", 5);
		difficultyLevel 	= PlayerPrefs.GetInt ("difficultyLevel", 0);
		numOfTurtles 		= PlayerPrefs.GetInt ("numberTurtles", 	1);
		numberLives 		= PlayerPrefs.GetFloat ("numberLives", 	3);
		
		// Booleans are stored as ints. Only a stored 1 reads as true, and any other stored value
		// reads as false.
		if (PlayerPrefs.GetInt ("allowTurtleShot", 1) == 1) allowTurtleShot = true;
		else allowTurtleShot = false;
		if (PlayerPrefs.GetInt ("adjustDifficulty", 1) == 1) adjustDifficulty = true;
		else adjustDifficulty = false;
		if (PlayerPrefs.GetInt ("music", 1) == 1) music = true;
		else music = false;
		if (PlayerPrefs.GetInt ("background", 1) == 1) background= true;
		else background = false;

		//initialize gui for game settings		
		UI_playerName.text = playerName;
		
		// Only the matching box is set to true, and no box is cleared here. A stored value outside
		// 0 to 2 checks no box in the trio.
		if (difficultyLevel == 0) UI_difficultyLevel_easy.isChecked = true;
		if (difficultyLevel == 1) UI_difficultyLevel_medium.isChecked = true;
		if (difficultyLevel == 2) UI_difficultyLevel_hard.isChecked = true;
		
		if (numOfTurtles == 0) UI_numOfTurtles_few.isChecked = true;
		if (numOfTurtles == 1) UI_numOfTurtles_some.isChecked = true;
		if (numOfTurtles == 2) UI_numOfTurtles_many.isChecked = true;
		
		// Dividing by ten puts a stored 3 at 0.3 on the slider, which GUI_Settings reads back as
		// 3.
		UI_turtleSpeed.sliderValue 		= turtleSpeed / 10;
		UI_octopusSpeed.sliderValue 	= octopusSpeed / 10;
		UI_numberOfLives.sliderValue 	= numberLives / 10;
		
		UI_allowTurtleShot.isChecked 	= allowTurtleShot;
		UI_adjustDifficulty.isChecked 	= adjustDifficulty;
		UI_music.isChecked 				= music;
		UI_background.isChecked 		= background;
	}
	
	//pretty self explanitory
	private void GUI_Settings_Save(GameObject UI_Button_Save)
	{		
		// GUI_Settings last copied the widgets into these fields, so this stores what the Settings
		// page showed. Slider values are stored as whole numbers held in floats.
		PlayerPrefs.SetString("PlayerName", 	playerName);
		PlayerPrefs.SetInt ("difficultyLevel", 	difficultyLevel);
		PlayerPrefs.SetInt ("numberTurtles", 	numOfTurtles);
		PlayerPrefs.SetFloat ("turtleSpeed", 	turtleSpeed);
		PlayerPrefs.SetFloat ("octopusSpeed", 	octopusSpeed);
		PlayerPrefs.SetFloat ("numberLives", 	numberLives);
		
		if (allowTurtleShot) PlayerPrefs.SetInt ("allowTurtleShot", 1);
		else PlayerPrefs.SetInt ("allowTurtleShot", 0);
		
		if (adjustDifficulty) PlayerPrefs.SetInt ("adjustDifficulty", 1);
		else PlayerPrefs.SetInt ("adjustDifficulty", 0);
		
		if (music) PlayerPrefs.SetInt ("music", 1);
		else PlayerPrefs.SetInt ("music", 0);
		
		if (background) PlayerPrefs.SetInt ("background", 1);
		else  PlayerPrefs.SetInt ("background", 0);
		
		// Reloads from PlayerPrefs so the fields and widgets reflect the stored values before
		// returning to the main menu.
		UpdateSetting();
		
		CurrentMenu = MenuType.MainMenu;
	}
	
	//pretty much self explanitory
	private void GUI_Settings_Cancel(GameObject UI_Button_Cancel)
	{
		CurrentMenu = MenuType.MainMenu;
		
		// Reloading from PlayerPrefs overwrites the fields and widgets with the last saved values,
		// which discards unsaved edits on the Settings page.
		UpdateSetting();
	}
	
	//stores the default setting values and sets all gui settings to them
	private void GUI_Settings_Reset(GameObject UI_Button_Reset)
	{		
		// The defaults are written first so that UpdateSetting below reloads them into the fields
		// and widgets.
		PlayerPrefs.SetString("PlayerName", 	"Player Name" );
		PlayerPrefs.SetInt ("difficultyLevel", 	0);
		PlayerPrefs.SetInt ("numberTurtles", 	1);
		PlayerPrefs.SetFloat ("turtleSpeed", 	3);
		PlayerPrefs.SetFloat ("octopusSpeed", 	5);
		PlayerPrefs.SetFloat ("numberLives", 	3);
		PlayerPrefs.SetInt ("allowTurtleShot", 	1);
		PlayerPrefs.SetInt ("adjustDifficulty", 1);
		PlayerPrefs.SetInt ("music", 			1);
		PlayerPrefs.SetInt ("background", 		1);
		
		// After this call the fields hold the defaults just written, and the widget lines below
		// are set from them or from matching constants.
		UpdateSetting();
		
		//initialize gui back to default settings
		UI_playerName.text = playerName;
		// Besides checking the default option, the other two boxes of each trio are cleared
		// explicitly.
		UI_difficultyLevel_easy.isChecked = true;
		UI_difficultyLevel_medium.isChecked = false;
		UI_difficultyLevel_hard.isChecked = false;
		
		UI_numOfTurtles_few.isChecked = false;
		UI_numOfTurtles_some.isChecked = true;
		UI_numOfTurtles_many.isChecked = false;

		
		// 0.3, 0.5 and 0.3 are the defaults 3, 5 and 3 divided by ten.
		UI_turtleSpeed.sliderValue = 0.3f;
		UI_octopusSpeed.sliderValue = 0.5f;
		UI_numberOfLives.sliderValue = 0.3f;
		
		UI_allowTurtleShot.isChecked = allowTurtleShot;
		UI_adjustDifficulty.isChecked = adjustDifficulty;
		UI_music.isChecked = music;
		UI_background.isChecked = background;
		
		CurrentMenu = MenuType.MainMenu;
	}
	
	//this updates all the high Scores, called from the high score panel
	void GUI_Highscores_Update()
	{
		//high scores values
		HScores1 = PlayerPrefs.GetInt (0 + "HScore", 0).ToString();
		// Keys are built by joining an int to a string, so 0 + "HScore" gives 0HScore. Ranks 1 to
		// 5 read keys 0HScore to 4HScore and 0HScoreName to 4HScoreName, and missing entries give
		// 0 and N/A.
		HScoresPlayer1 = PlayerPrefs.GetString (0 + "HScoreName", "N/A");
		
		HScores2 = PlayerPrefs.GetInt (1 + "HScore", 0).ToString();
		HScoresPlayer2 = PlayerPrefs.GetString (1 + "HScoreName", "N/A");
		
		HScores3 = PlayerPrefs.GetInt (2 + "HScore", 0).ToString();
		HScoresPlayer3 = PlayerPrefs.GetString (2 + "HScoreName", "N/A");
		
		HScores4 = PlayerPrefs.GetInt (3 + "HScore", 0).ToString();
		HScoresPlayer4 = PlayerPrefs.GetString (3 + "HScoreName", "N/A");
		
		HScores5 = PlayerPrefs.GetInt (4 + "HScore", 0).ToString();
		HScoresPlayer5 = PlayerPrefs.GetString (4 + "HScoreName", "N/A");
	}

	#endregion
}
