// Each test starts from a cleared engine and the example's scenes; the engine's state is static, so
// the tests run one at a time.
using System;
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	private readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(log);
		Host.Reset();
		GoogleIAB.Reset();
		PlayGameServices.Reset();
		Advertisement.ready = false;
		Advertisement.viewerResult = ShowResult.Finished;
		MenuCs.currentPage = "menu";
		MenuCs.fromLevelComplete = MenuCs.fromLevelFailed = false;
		LevelSelection.level = 1;
		GameConfigs2015.ShowAchievementsOnSignIn = GameConfigs2015.ShowLeaderBoardsOnSignIn = GameConfigs2015.ShowSavedGamesOnSignIn = false;
		Scenes.Register();
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>Loads a level and runs its first frame.</summary>
	protected static void Load(string level)
	{
		Application.LoadLevel(level);
		Host.Frame();
		Host.Frame();
	}

	/// <summary>The menu with a page shown, as its buttons would.</summary>
	protected static void OpenPage(string page)
	{
		Load("Menu");
		MenuCs._instance.ShowPage(page);
		Host.Frame();
	}

	protected static void WaitFor(string level)
	{
		for (int i = 0; i < 1200 && Application.loadedLevelName != level; i++) Host.Frame();
		Assert.Equal(level, Application.loadedLevelName);
	}

	/// <summary>A level with its objectives filled, the popup closed as its button would.</summary>
	protected static GameManager Play(string level = "Level1")
	{
		Load(level);
		Host.Frames(0.6f);
		UnityEngine.Object.FindObjectOfType<TargetPopUp>().ClosePopUp();
		Host.Frame();
		return GameManager.instance;
	}

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static ContinueGame Continue() { return UnityEngine.Object.FindObjectOfType<ContinueGame>(); }
	protected static void Shoot() { Host.Tap(Scenes.Center("shoot-button")); }

	/// <summary>Turns the view by the given yaw, 0.2 degrees a pixel.</summary>
	protected static void Aim(float yaw) { Scenes.Drag(yaw / 0.2f, 0); }
}
