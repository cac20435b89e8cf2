/*
 * Holds a sign-in flag, a leaderboard id and five achievement ids, and checks level progress
 * against fixed thresholds, only writing log lines.
 */
using UnityEngine;

public class GSConfig1 : MonoBehaviour {

	public static bool isSignG = false;

	public static string LB_1 = "YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";




	// Use this for initialization
	void Start () {
	  
	}
	
	// Update is called once per frame
	void Update () {
	  
	}


	void OnDisable()
	{
		
	}

	
	void authenticationSucceededEvent( string param )
	{
		
		isSignG = true;
	}
		

	public static void checkAchievments()
	{

		// Reads the "LevelUnlocked" key. The checks add up, so a value of 8 logs Ach1 through
		// Ach4, and a missing key logs nothing.
		if (PlayerPrefs.GetInt ("LevelUnlocked") >= 2) 
		{
			Debug.Log("Ach1");

		}
		


		if (PlayerPrefs.GetInt ("LevelUnlocked") >= 4) 
		{
			Debug.Log("Ach2");

		}

		if (PlayerPrefs.GetInt ("LevelUnlocked") >= 6) 
		{
			Debug.Log("Ach3");

		}

		if (PlayerPrefs.GetInt ("LevelUnlocked") >= 8) 
		{
			Debug.Log("Ach4");

		}

		if (PlayerPrefs.GetInt ("LevelUnlocked") >= 10) 
		{
			Debug.Log("Ach5");

		}


	}






}
