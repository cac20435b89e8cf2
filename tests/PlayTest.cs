/*
 * Plays Level1 from the level selection page through its objectives popup to completion, and
 * checks the unlocked-level count after a first win and after replaying a lower level.
 */
using UnityEngine;
using Xunit;

public class PlayTest : GameTest
{
	[Fact]
	public void LevelStartShowsTheObjectivesAndPausesUntilClosed()
	{
		OpenPage("levelselection");
		Host.Tap(Scenes.Center("LevelButton1"));
		Host.Frames(0.6f);
		TargetPopUp popUp = Object.FindObjectOfType<TargetPopUp>();
		// The popup lists targets, bullets and time in seconds; while it is up, time stands still
		// and the HUD is hidden.
		Assert.Equal(new[] { "5", "10", "59" }, new[] { popUp.targetTxt.text, popUp.bulletTxt.text, popUp.timeTxt.text });
		Assert.Null(Find("HUD"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameManager.instance.bullets[0], GameManager.bulletcount);
		Assert.Contains("ad action ingame", log.ToString());

		popUp.ClosePopUp();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "0", "5", "10", "59" }, new[] { Text("ScoreText"), Text("TargetText"), Text("BulletText"), Text("TimeText") });

		// A level loaded while time stands still fills its objectives all the same.
		Time.timeScale = 0f;
		Load("Level1");
		popUp = Object.FindObjectOfType<TargetPopUp>();
		// Here the popup reads 60 rather than 59, since time was already stopped when the level
		// loaded.
		Assert.Equal(new[] { "5", "10", "60" }, new[] { popUp.targetTxt.text, popUp.bulletTxt.text, popUp.timeTxt.text });
		Assert.Null(Find("HUD"));
	}

	[Fact]
	public void Level1IsPlayedFromTheMenuToCompletionAndUnlocksLevel2()
	{
		Host.RegisterLevel("Level2", Scenes.BuildLevel1);
		OpenPage("levelselection");
		Host.Tap(Scenes.Center("LevelButton1"));
		Host.Frames(0.6f);
		Object.FindObjectOfType<TargetPopUp>().ClosePopUp();
		// Each target stands 10 degrees of yaw past the last, so Aim(10), a 50-pixel drag, lines
		// up the next shot.
		string[] targets = { "Box", "Ghost", "BlueBottle", "YellowBottle", "PinkBottle", "SpecialBottle", "GreenBottle" };
		for (int i = 0; i < targets.Length; i++)
		{
			if (i > 0) Aim(10);
			Shoot();
		}
		Assert.Equal("0", Text("TargetText"));
		Assert.Equal("70", Text("ScoreText"));
		// Time is slowed after the last target and stays slowed until the menu loads.
		Assert.True(Time.timeScale < 1f);

		WaitFor("Menu");
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedLevels"));
		Assert.NotNull(Find("levelselection"));
		Host.Tap(Scenes.Center("LevelButton2"));
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(2, LevelSelection.level);
	}

	[Fact]
	public void ReplayingALowerLevelUnlocksNothing()
	{
		PlayerPrefs.SetInt("unlockedLevels", 3);
		// Zeroing Tgcount on the running manager finishes the level, and the unlocked count of 3
		// stays unchanged.
		Play().Tgcount = 0;
		WaitFor("Menu");
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedLevels"));
	}
}
