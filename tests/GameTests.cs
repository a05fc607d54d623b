/*
 * Each test starts from emptied PlayerPrefs, a world height of 10 and a freshly built menu scene.
 * It then drives the game through Host commands, Host.FireBomb and iCadeInput.Press, and checks
 * the stored table, the bomb's last position and the score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share PlayerPrefs and the scene, so they run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The game's jobs: the high-score table, the bomb and the controller, in scenes the example builds.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll ();
		Constants.WorldCoordHeight = 10;
		Host.LoadMenuScene ();
	}

	/// <summary>
	/// Reads slots 0 to 9 as "score name".
	/// </summary>
	static string[] Table () {
		return Enumerable.Range (0, 10).Select (i => PlayerPrefs.GetInt (i + "HScore") + " " + PlayerPrefs.GetString (i + "HScoreName")).ToArray ();
	}

	[Fact]
	public void AddScoreKeepsTheTopTenHighestFirst () {
		Host.Command ("score 50 Ann");
		// After one score, the other nine slots already read "0 N/A".
		Assert.Equal (new[] { "50 Ann" }.Concat (Enumerable.Repeat ("0 N/A", 9)), Table ());
		Host.Command ("score 70 Bob");
		Host.Command ("score 50 Cid");
		// For equal scores, the earlier entry stays ahead: Ann before Cid.
		Assert.Equal (new[] { "70 Bob", "50 Ann", "50 Cid", "0 N/A" }, Table ().Take (4));
		foreach (string score in new[] { "60 Dee", "40 Eve", "30 Fay", "20 Gus", "10 Hal", "5 Ivy", "1 Jo", "3 Kim" })
			Host.Command ("score " + score);
		// The eleventh score, 1 Jo, is the lowest and is dropped, and no slot 10 is ever written.
		Assert.Equal (new[] { "70 Bob", "60 Dee", "50 Ann", "50 Cid", "40 Eve", "30 Fay", "20 Gus", "10 Hal", "5 Ivy", "3 Kim" }, Table ());
		Assert.False (PlayerPrefs.HasKey ("10HScore"));
	}

	[Fact]
	public void BombFiredUpIsDestroyedOncePastTheTop () {
		// The key press loads MainScene, and the frame that Command runs afterwards builds it.
		Host.Command ("key A");
		// The height is lowered after the scene is built, and the bomb still ends between 7 and
		// 7.7.
		Constants.WorldCoordHeight = 4;
		Bomb bomb = Host.FireBomb (null);
		Assert.Null (GameObject.Find ("Bomb"));
		Assert.InRange (bomb.transform.position.y, 7f, 7.7f);
		Assert.Equal (0, Host.octopus.numBomb);
		Assert.Equal (0, Host.octopus.score);
	}

	[Theory]
	[InlineData ("Turtle", 5)]
	[InlineData ("Bullet", 5)]
	[InlineData ("Player", 0)]
	public void BombScoresOnTurtlesAndBulletsOnly (string tag, int score) {
		Host.Command ("key A");
		Bomb bomb = Host.FireBomb (tag);
		GameObject explosion = GameObject.Find ("Explosion(Clone)");
		Assert.Equal (score, Host.octopus.score);
		Assert.Equal (0, Host.octopus.numBomb);
		if (score > 0) {
			Assert.Equal (bomb.transform.position, explosion.transform.position);
			Assert.True (bomb.transform.position.y < 1);
		} else {
			Assert.Null (explosion);
			// With no hit, the bomb flies past the top and no explosion is left.
			Assert.True (bomb.transform.position.y > 13);
		}
	}

	[Fact]
	public void ControllerButtonLoadsMainSceneAtTheNextUpdate () {
		// Pressing a button doesn't change the level at once; the change happens in the following
		// frame's Update.
		Host.Frame ();
		Assert.Equal ("MenuScene", Application.loadedLevelName);
		iCadeInput.Press ('A');
		Assert.Equal ("MenuScene", Application.loadedLevelName);
		Host.Frame ();
		Assert.Equal ("MainScene", Application.loadedLevelName);
	}
}
