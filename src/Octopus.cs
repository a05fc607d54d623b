using UnityEngine;

public class Octopus : MonoBehaviour {

	// Set by the menu for the main scene: whether the game was started with Play or New Game,
	// and the level chosen on the level selection screen.
	public static bool accessFromPlay;
	public static int level;

	public int numBomb;
	public int score;

	public void updateScoreBy(int points)
	{
		score += points;
	}
}
