/*
 * Holds the Google Play Games setup and the static helpers that use it: achievement and
 * leaderboard ids, level thresholds, and a per-object collection counter array stored on the
 * device. Start loads that array from PlayerPrefsX, or writes the default array the first time.
 * The show methods open the achievements, leaderboard or saved-games view when signed in.
 * Otherwise they set the matching GameConfigs2015 flag and start authentication instead.
 * CheckAchievments unlocks achievements from the stored level count, and SaveMyDataSavedGames
 * writes distance, coins and gems to a cloud snapshot.
 */
using UnityEngine;
using Prime31;

public class GSConfig : MonoBehaviour {

	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";

	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	
	
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";

	public static string[] Ach_all = new string[] {};

	public static bool isSignG = false;
	/// <summary>
	/// Eighteen counters, all zero by default. Start replaces this array with the stored one, so
	/// its length can differ from 18.
	/// </summary>
	public static int[] objCollectList = new int[18];

	public static int[] UnlockAchievementLevel= new int[]{5,10,20,40,50,75,90,101,125,150};

	public static int[] UnlockAchievementPowerups = new int[]{50,75,50,5,75};
	public static int[] UnlockAchievementUseBoosters = new int[]{1,3,4,1,4};

	#region Singleton class: GSConfig
	
	static GSConfig obj;


    void Awake()
    {
		obj = this;
    }
	#endregion
	
	// Use this for initialization
	void Start () {
		Debug.Log ("------- GSCOnfig start::" + objCollectList.Length);
		print ("------- GSCOnfig start 11::" + objCollectList.Length);
		// Only a non-empty stored array is used. Otherwise the in-memory array is written under
		// the key, so later reads find data.
		if (PlayerPrefsX.GetIntArray ("objCollectedCount").Length>0)
		{	
			Debug.Log ("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray ("objCollectedCount");
		} 
		else 
		{
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray ("objCollectedCount", objCollectList);
		}
		print ("------- GSCOnfig start 22::" + objCollectList.Length);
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

	void HandleAuthenticationFailedEvent( string param )
	{
		Debug.Log ("Sign in failed GPG");
		isSignG = false;
	}
	public static void CheckAchievments()
	{
		// Nothing is unlocked unless the build is marked for mobile.
		if (gameConfigs.ForMobile )
		{
			// The thresholds add up: an "unlockedLevels" value of 6 unlocks ACH_1, ACH_2 and ACH_3
			// in one call. A missing key reads as 0 and unlocks none.
			if (PlayerPrefs.GetInt ("unlockedLevels") >= 2) 
			{
				PlayGameServices.unlockAchievement(ACH_1,true);

				
			}
			
			
			
			if (PlayerPrefs.GetInt ("unlockedLevels") >= 4) 
			{
				PlayGameServices.unlockAchievement(ACH_2,true);

			}
			
			
			
			
			if (PlayerPrefs.GetInt ("unlockedLevels") >= 6) 
			{
				PlayGameServices.unlockAchievement(ACH_3,true);

			}
			
			
			
			
			if (PlayerPrefs.GetInt ("unlockedLevels") >= 9) 
			{
				PlayGameServices.unlockAchievement(ACH_4,true);

			}
			
			
			
			
			if (PlayerPrefs.GetInt ("unlockedLevels") >= 15) 
			{
				PlayGameServices.unlockAchievement(ACH_5,true);


			}
		}
	}

	public static void ShowAchievements()
	{
		// The flag is cleared because the view opens now and no sign-in is pending.
		if (PlayGameServices.isSignedIn()) 
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			PlayGameServices.showAchievements();
		} 
		else 
		{
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			PlayGameServices.authenticate();
		}
	}

	public static void ShowLeaderBoard()
	{
		if (PlayGameServices.isSignedIn()) 
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			PlayGameServices.showLeaderboard(LeaderBoardID);
		} 
		else 
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			PlayGameServices.authenticate();
		}
	}

	public static void checkResqueAndBlockersAchievements()
	{
	}
	
	public static void ShowSavedGames()
	{
		if (PlayGameServices.isSignedIn()) 
		{
			GameConfigs2015.ShowSavedGamesOnSignIn = false;
			// This opens the snapshot list and also loads the snapshot saved by
			// SaveMyDataSavedGames.
			PlayGameServices.showSnapshotList(5,"Saved Game Progress..",false,false);
			PlayGameServices.loadSnapshot("trainsimSavedKey");


		} 
		else 
		{
			GameConfigs2015.ShowSavedGamesOnSignIn = true;
			PlayGameServices.authenticate();
		}
	}
	public static void SaveMyDataSavedGames()
	{
		// Values are joined with underscores: best distance 120, coins 40 and gems 3 give
		// "120_40_3". Missing keys count as 1.
		string myVal = PlayerPrefs.GetInt ("bestDistance",1) + "_" + PlayerPrefs.GetInt ("totalCoins",1) + "_"
			+ PlayerPrefs.GetInt ("totalGems",1);
		byte[] data = System.Text.Encoding.UTF8.GetBytes( myVal);
		// The same three values form the readable snapshot description. On a conflict, the most
		// recently modified snapshot is kept.
		PlayGameServices.saveSnapshot("trainsimSavedKey", true, data, PlayerPrefs.GetInt ("bestDistance",1) + " Best Distance, "+ PlayerPrefs.GetInt ("totalCoins",1) 
		                              + " Coins, "+ PlayerPrefs.GetInt ("totalGems",1) + " Total Gems"
		                              ,GPGSnapshotConflictPolicy.MOST_RECENTLY_MODIFIED);
	}

}
