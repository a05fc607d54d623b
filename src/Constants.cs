/*
 * Holds text labels for level, score, lives and game-state messages, plus the world's width and
 * height.
 */
using UnityEngine;

public class Constants 
{
	public const string Level="Level:";
	public const string Scores="Scores:";
	public const string Lives="Lives:";
	public const string Gameover = "Game Over";
	public const string Levelup = "Level Up";
	
	public static float WorldCoordWidth=19.0f;
	public static float WorldCoordHeight=10.0f;
}
