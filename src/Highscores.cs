using UnityEngine;

public class Highscores : MonoBehaviour {

	private int newScore;
	private string newName;
	private int oldScore;
	private string oldName;


	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Keeps slots 0 to 9 ordered high to low: a higher score takes a slot and the displaced entry
	/// moves down, and the tenth drops off. An equal score goes below the stored one.
	/// </summary>
	public void AddScore(int score, string name)
	{
		newScore = score;//Get Score
		newName = name;//Get Name
		bool displaced = false;//Once an entry is displaced, each one below moves down a slot
		
		//Loop through All 10
		for(int i= 0; i<10; i++)
		{
			//if High Score
			if(PlayerPrefs.HasKey(i + "HScore"))
			{
				//Compare Scores
				if( PlayerPrefs.GetInt(i + "HScore") < newScore || displaced)
				{
					//Swap
					oldScore = PlayerPrefs.GetInt(i + "HScore");
					oldName = PlayerPrefs.GetString(i + "HScoreName");//Save name
					
					PlayerPrefs.SetInt(i + "HScore", newScore);
					PlayerPrefs.SetString(i + "HScoreName" , newName);//Save new Name
					//Set new Score
					newScore = oldScore;
					newName = oldName;//Swap New Name
					displaced = true;
				}
			}
			else//If HighScores does not Exist
			{
				PlayerPrefs.SetInt(i + "HScore", newScore);
				PlayerPrefs.SetString(i + "HScoreName" , newName);//Save new Name
				// Every later empty slot is then filled with 0 and "N/A".
				newScore = 0;
				newName = "N/A";
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
