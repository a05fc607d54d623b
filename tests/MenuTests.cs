/*
 * Each test resets PlayerPrefs, the Octopus statics and the aspect, seeds any stored values, and
 * then builds the menu scene. It clicks and edits widgets by name through Host.Command and checks
 * which top-level objects are shown, what was stored and what the widgets hold. Shown keeps
 * creation order, so the panel always comes before its background.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menu's jobs, through Menus as the example joins it.
public class MenuTests {
	/// <summary>
	/// The scene isn't built here, so that each test can seed PlayerPrefs before LoadMenuScene runs
	/// Start.
	/// </summary>
	public MenuTests () {
		PlayerPrefs.DeleteAll ();
		Octopus.accessFromPlay = false;
		Octopus.level = -1;
		Camera.main.aspect = 16f / 9f;
	}

	/// <summary>
	/// Find returns only active objects, so the widget's panel must be shown when this is called.
	/// </summary>
	static T Widget<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	static string[] Shown () {
		return Host.tops.Where (go => go.activeInHierarchy).Select (go => go.name).ToArray ();
	}

	/// <summary>
	/// Settings is reached from the start screen through the main menu.
	/// </summary>
	static void OpenSettings () {
		Host.Command ("click Button_Options");
		Host.Command ("click Button_Settings");
	}

	/// <summary>
	/// Each row gives an aspect and the expected background width. The height stays 9 and the depth
	/// 1.
	/// </summary>
	[Theory]
	[InlineData (16f / 9, 16f)]
	[InlineData (16f / 10, 15f)]
	[InlineData (3f / 2, 13.5f)]
	[InlineData (4f / 3, 12f)]
	public void StartShowsTheStartScreenWithBackgroundsScaledToTheAspect (float aspect, float width) {
		Camera.main.aspect = aspect;
		Host.LoadMenuScene ();
		Assert.Equal (new[] { "Panel_StartScreen", "Background_StartScreen" }, Shown ());
		Assert.All (Host.tops.Where (go => go.name.StartsWith ("Background_")), go => Assert.Equal (new Vector3 (width, 9, 1), go.transform.localScale));
	}

	[Fact]
	public void PlayLeadsToTheLevelsTheFirstTimeThenNewGameLoadsMainScene () {
		Host.LoadMenuScene ();
		Host.Command ("click Button_Play");
		Assert.Equal (new[] { "Panel_SelectLevel", "Background_StartScreen" }, Shown ());
		// Play sets accessFromPlay before leading to the level choice.
		Assert.True (Octopus.accessFromPlay);
		Host.LoadMenuScene ();
		// The flag is cleared so the test can check that New Game sets it again.
		Octopus.accessFromPlay = false;
		Host.Command ("click Button_Options");
		Host.Command ("click Button_NewGame");
		// Loading MainScene emptied the scene list, so Find can no longer reach the label; it is
		// read through Host.tops.
		Assert.True (Host.tops.Single (go => go.name == "Label_Loading").activeSelf);
		Assert.Equal ("MainScene", Application.loadedLevelName);
		Assert.True (Octopus.accessFromPlay);
	}

	/// <summary>
	/// Each row gives a level button, then the stored allowTurtleShot, the stored difficultyLevel
	/// and the expected Octopus.level.
	/// </summary>
	[Theory]
	[InlineData ("Button_Begineer", 0, 0, 0)]
	[InlineData ("Button_Experienced", 1, 0, 4)]
	[InlineData ("Button_Expert", 1, 2, 1)]
	public void DifficultyLeadsToLevelsThatStoreTheirSettingsAndLoad (string button, int allowTurtleShot, int difficultyLevel, int level) {
		Host.LoadMenuScene ();
		// Setting the flag first shows that Difficulty clears it.
		Octopus.accessFromPlay = true;
		Host.Command ("click Button_Difficulty");
		Assert.Equal (new[] { "Panel_SelectLevel", "Background_StartScreen" }, Shown ());
		Assert.False (Octopus.accessFromPlay);
		Host.Command ("click " + button);
		Assert.Equal (allowTurtleShot, PlayerPrefs.GetInt ("allowTurtleShot", -1));
		Assert.Equal (difficultyLevel, PlayerPrefs.GetInt ("difficultyLevel", -1));
		Assert.Equal (level, Octopus.level);
		Assert.Equal ("MainScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("Button_About", "Button_About_Back", "Panel_About", "Background_About")]
	[InlineData ("Button_Help", "Button_Help_Back", "Panel_Help", "Background_Help")]
	[InlineData ("Button_HighScores", "Button_HighScores_Back", "Panel_HighScores", "Background_Highscores")]
	public void OptionsLeadsToTheMainMenuWhosePagesGoBackToIt (string button, string back, string panel, string background) {
		Host.LoadMenuScene ();
		Host.Command ("click Button_Options");
		Assert.Equal (new[] { "Panel_Main", "Background_Main" }, Shown ());
		Host.Command ("click " + button);
		Assert.Equal (new[] { panel, background }, Shown ());
		Host.Command ("click " + back);
		Assert.Equal (new[] { "Panel_Main", "Background_Main" }, Shown ());
	}

	[Fact]
	public void SettingsShowTheStoredValuesAndSaveTheEdits () {
		PlayerPrefs.SetString ("PlayerName", "Ann");
		PlayerPrefs.SetInt ("difficultyLevel", 1);
		PlayerPrefs.SetInt ("numberTurtles", 2);
		PlayerPrefs.SetFloat ("turtleSpeed", 7);
		PlayerPrefs.SetInt ("music", 0);
		Host.LoadMenuScene ();
		OpenSettings ();
		Assert.Equal ("Ann", Widget<UIInput> ("PlayerName").text);
		Assert.True (Widget<UICheckbox> ("Checkbox_Medium").isChecked);
		Assert.True (Widget<UICheckbox> ("Checkbox_Many").isChecked);
		Assert.Equal (0.7f, Widget<UISlider> ("Slider_TurtleSpeed").sliderValue);
		Assert.False (Widget<UICheckbox> ("Checkbox_Music").isChecked);
		Assert.True (Widget<UICheckbox> ("Checkbox_Background").isChecked);

		// Ticking Checkbox_Hard and Checkbox_Few unticks Medium and Many through their radio
		// groups; the test expects these to be saved as difficulty 2 and 0 turtles.
		foreach (string edit in new[] { "PlayerName Bob Lee", "Checkbox_Hard true", "Checkbox_Few true", "Slider_TurtleSpeed 1", "Slider_NOL 0.45", "Checkbox_Shotback false", "Checkbox_Music true" })
			Host.Command ("set " + edit);
		Host.Command ("click Button_Save");
		Assert.Equal ("Bob Lee", PlayerPrefs.GetString ("PlayerName"));
		Assert.Equal (2, PlayerPrefs.GetInt ("difficultyLevel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("numberTurtles", -1));
		Assert.Equal (new[] { 10f, 5f, 5f }, new[] { "turtleSpeed", "octopusSpeed", "numberLives" }.Select (key => PlayerPrefs.GetFloat (key)));
		Assert.Equal (new[] { 0, 1, 1, 1 }, new[] { "allowTurtleShot", "adjustDifficulty", "music", "background" }.Select (key => PlayerPrefs.GetInt (key, -1)));
		// Save returns to the main menu.
		Assert.Equal (Menus.MenuType.MainMenu, Host.menus.CurrentMenu);
	}

	[Fact]
	public void SettingsCancelDropsTheEditsAndResetStoresTheDefaults () {
		PlayerPrefs.SetString ("PlayerName", "Ann");
		PlayerPrefs.SetInt ("difficultyLevel", 2);
		PlayerPrefs.SetFloat ("octopusSpeed", 9);
		Host.LoadMenuScene ();
		OpenSettings ();
		// References are taken while Settings is shown, because after Cancel the hidden panel's
		// widgets can no longer be found.
		UIInput name = Widget<UIInput> ("PlayerName");
		UICheckbox easy = Widget<UICheckbox> ("Checkbox_Easy"), hard = Widget<UICheckbox> ("Checkbox_Hard");
		UISlider octopusSpeed = Widget<UISlider> ("Slider_OctopusSpeed");
		Host.Command ("set PlayerName Bob");
		Host.Command ("set Checkbox_Easy true");
		Host.Command ("click Button_Cancel");
		Assert.Equal ("Ann", PlayerPrefs.GetString ("PlayerName"));
		Assert.Equal ("Ann", name.text);
		Assert.True (hard.isChecked);
		// Cancel puts the stored values back into the widgets, undoing both edits.
		Assert.False (easy.isChecked);

		// Cancel left the main menu showing, so Settings is reopened before Reset.
		Host.Command ("click Button_Settings");
		Host.Command ("click Button_Reset");
		Assert.Equal ("Player Name", PlayerPrefs.GetString ("PlayerName"));
		Assert.Equal (0, PlayerPrefs.GetInt ("difficultyLevel", -1));
		Assert.Equal (5f, PlayerPrefs.GetFloat ("octopusSpeed"));
		Assert.Equal ("Player Name", name.text);
		Assert.True (easy.isChecked);
		Assert.False (hard.isChecked);
		// The default octopus speed of 5 shows as 0.5 on the slider.
		Assert.Equal (0.5f, octopusSpeed.sliderValue);
		Assert.Equal (Menus.MenuType.MainMenu, Host.menus.CurrentMenu);
	}

	[Fact]
	public void HighScoresShowTheTopFiveStored () {
		Host.LoadMenuScene ();
		Host.Command ("click Button_Options");
		Host.Command ("click Button_HighScores");
		// Each row joins the name, rank and score labels.
		string[] rows () => Enumerable.Range (1, 5).Select (i => string.Join (" ", new[] { "_PlayerName", "_Ranking", "_Score" }.Select (part => Widget<UILabel> ("HighScore" + i + part).text))).ToArray ();
		// With an empty table, every row reads N/A, its rank and 0.
		Assert.Equal (Enumerable.Range (1, 5).Select (i => "N/A " + i + " 0"), rows ());
		foreach (string score in new[] { "30 Ann", "50 Bob", "40 Cid", "20 Dee", "10 Eve", "60 Fay" })
			Host.Command ("score " + score);
		// Only the top five of six scores are shown, so Eve's 10 is missing.
		Assert.Equal (new[] { "Fay 1 60", "Bob 2 50", "Cid 3 40", "Ann 4 30", "Dee 5 20" }, rows ());
	}

	[Fact]
	public void MenuValueWithoutACaseStopsOnGUI () {
		Host.LoadMenuScene ();
		// The cast from an int lets the test set a menu value outside the handled cases.
		Host.menus.CurrentMenu = (Menus.MenuType)9;
		// SendMessage invokes with DoNotWrapExceptions, so OnGUI's exception arrives here as
		// UnityException and not wrapped in TargetInvocationException.
		Assert.Throws<UnityException> (() => Host.Frame ());
	}
}
