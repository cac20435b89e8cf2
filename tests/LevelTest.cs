/*
 * Drives a running level through its timer, the continue popup with its rewarded video, giving up,
 * pausing, the bottle sounds and the spinning effects. Each test starts from Play, which leaves
 * the level running with its objectives popup closed, and then reads the GameManager, the
 * ContinueGame popup and the HUD texts between frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTest : GameTest
{
	[Fact]
	public void TheTimerCountsDownInPlayAndAtZeroOffersAVideo()
	{
		GameManager gm = Play();
		int time = gm.time;
		// One second of frames takes 60 from the time, and TimeText shows whole seconds by integer
		// division: from 3600 it would read 59.
		Host.Frames(1);
		Assert.Equal(time - 60, gm.time);
		Assert.Equal(((time - 60) / 60).ToString(), Text("TimeText"));

		// While the popup is up, a second of frames leaves the time where it was.
		Continue().ShowPopUp();
		Host.Frames(1);
		Assert.Equal(time - 60, gm.time);
		Continue().popUp.SetActive(false);

		// From 2, the time runs out over two frames, and the popup shows only after the second.
		gm.time = 2;
		Host.Frame();
		Assert.False(Continue().popUp.activeInHierarchy);
		Host.Frame();
		Assert.True(Continue().popUp.activeInHierarchy);
		Assert.Equal("Watch Video To Add More Time.", Continue().resonText.text);

		// At 30 frames a second the time still counts real seconds, and it runs out.
		Continue().popUp.SetActive(false);
		Host.FrameRate = 30;
		gm.time = 61;
		Host.Frames(1);
		Assert.Equal(1, gm.time);
		Host.Frame();
		Assert.True(Continue().popUp.activeInHierarchy);
	}

	[Fact]
	public void AFinishedVideoContinuesTheGameInLevel20()
	{
		// Level20 reuses the Level1 scene builder, with LevelSelection.level set to 20 to match.
		Host.RegisterLevel("Level20", Scenes.BuildLevel1);
		LevelSelection.level = 20;
		GameManager gm = Play("Level20");
		// Both bullet counts are zeroed so that the refill to 10 after the video is plain to see.
		GameManager.bulletcount = gm.btscount = 0;
		Continue().ShowPopUp();
		Advertisement.ready = true;
		int time = gm.time;
		// With the ad ready and the default Finished result, continuing refills the bullets, adds
		// 800 to the time, hides the popup and shows a toast.
		Continue().ContinueToGame();
		Assert.Equal(10, GameManager.bulletcount);
		Assert.Equal("10", Text("BulletText"));
		Assert.Equal(time + 800, gm.time);
		Assert.False(Continue().popUp.activeInHierarchy);
		Assert.Contains("Toast: Game Continued...", log.ToString());
	}

	[Fact]
	public void ASkippedOrUnreadyVideoLeavesThePopUp()
	{
		Play();
		Continue().ShowPopUp();
		// Advertisement.ready is still false from the constructor, so this first request only
		// gives the wait toast.
		Continue().ContinueToGame();
		Assert.Contains("Toast: Video is getting ready, please wait", log.ToString());
		Advertisement.ready = true;
		Advertisement.viewerResult = ShowResult.Skipped;
		Continue().ContinueToGame();
		Assert.True(Continue().popUp.activeInHierarchy);
		Assert.DoesNotContain("Game Continued", log.ToString());
	}

	[Fact]
	public void GivingUpKillsEveryHostageAndReturnsToLevelSelection()
	{
		Play();
		Continue().ShowPopUp();
		// Giving up triggers the hostage's death at once, yet Level1 stays loaded for at least 1.4
		// seconds.
		Continue().ClosePopUpAndShowFail();
		Host.Frame();
		Assert.Equal(new[] { "Death" }, Find("Hostage").GetComponent<Animator>().triggers);
		Host.Frames(1.4f);
		Assert.Equal("Level1", Application.loadedLevelName);
		// The menu arrives flagged as coming from a failed level and opens level selection one
		// frame later.
		WaitFor("Menu");
		Assert.True(MenuCs.fromLevelFailed);
		Host.Frame();
		Assert.Equal("levelselection", MenuCs.currentPage);
	}

	[Fact]
	public void PauseStopsPlayAndItsPageResumesRestartsOrGoesHome()
	{
		GameManager gm = Play();
		// Escape pauses play and plays the click, and a second of frames then leaves the time
		// unchanged.
		Host.Press(KeyCode.Escape);
		Assert.Null(Find("HUD"));
		Assert.NotNull(Find("PausePage"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { "click" }, SoundController.Static.GetComponent<AudioSource>().played.Select(c => c.name));
		int time = gm.time;
		Host.Frames(1);
		Assert.Equal(time, gm.time);

		gm.Resume();
		Host.Frame();
		Assert.NotNull(Find("HUD"));
		Assert.Null(Find("PausePage"));
		Assert.Equal(1f, Time.timeScale);

		Host.Tap(Scenes.Center("Pausebutton"));
		Assert.Equal(0f, Time.timeScale);
		// Restart and home both pass through LoadingScene for one frame before their target scene
		// loads.
		gm.pausePageCanvas.GetComponent<PauseGame>().RestartGame();
		Host.Frame();
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("Level1", Application.loadedLevelName);

		Host.Frame();
		// The restart built a new level, so the manager is fetched again from
		// GameManager.instance.
		GameManager.instance.pausePageCanvas.GetComponent<PauseGame>().GoToHome();
		Host.Frame();
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BottleSoundsPlayOnlyWithSoundOnAndOverlapOnTheSecondSource()
	{
		Play();
		SoundController sound = SoundController.Static;
		// Two bottle shots land one on each source, so the second overlaps the first.
		sound.Playbottleshoot();
		sound.Playbottleshoot();
		Assert.Single(sound.audioSources[0].played);
		Assert.Single(sound.audioSources[1].played);

		// With soundKey set to 1, neither bottle source nor the click source plays anything more.
		PlayerPrefs.SetInt("soundKey", 1);
		sound.Playbottleshoot();
		sound.PlayClickSound();
		Assert.Single(sound.audioSources[0].played);
		Assert.Single(sound.audioSources[1].played);
		Assert.Empty(sound.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void EffectsSpinAndTheVortexIsHandedOn()
	{
		Play();
		Transform special = Find("SpecialBottle").transform;
		float yaw = special.eulerAngles.y;
		Host.Frames(1);
		// The special bottle turns through 90 degrees of yaw each second.
		Assert.Equal(yaw + 90, special.eulerAngles.y, 2);
		Assert.Equal(50, ImageEffects.angle);
		Assert.Equal(new[] { 0.5f, 0.5f, 0.4f, 0.4f }, new[] { ImageEffects.center.x, ImageEffects.center.y, ImageEffects.radius.x, ImageEffects.radius.y });
	}
}
