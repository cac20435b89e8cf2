using System;
using UnityEngine;
using Prime31;

/// <summary>
/// The Play Games page that was asked for before sign-in shows once the player is signed in.
/// </summary>
public class GameConfigs2015 : MonoBehaviour {

	public static bool ShowAchievementsOnSignIn;
	public static bool ShowLeaderBoardsOnSignIn;
	public static bool ShowSavedGamesOnSignIn;

	// Raised with whether this device is a tester; nothing in the game tells that yet.
	public static event Action<bool> TesterEventIm;

	void Update () {
		if (PlayGameServices.isSignedIn ()) {
			if (ShowAchievementsOnSignIn) {
				GSConfig.ShowAchievements ();
			}
			if (ShowLeaderBoardsOnSignIn) {
				GSConfig.ShowLeaderBoard ();
			}
			if (ShowSavedGamesOnSignIn) {
				GSConfig.ShowSavedGames ();
			}
		}
	}
}
