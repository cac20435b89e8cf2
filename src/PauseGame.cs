/*
 * Pause-screen button handlers: restart through GameManager, or reset time and return to Menu via
 * LoadingScene.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
	}

	public void RestartGame ()
	{
		GameManager.instance.ReStart();
	}

	public void GoToHome ()
	{
		// Resets time scale to 1 so later scenes run at normal speed.
		Time.timeScale = 1;
		Application.LoadLevel ("LoadingScene");
		Loading.LevelToLoad = "Menu";
	}


}
