/*
 * Checks the back-key steps through the menu pages, the back key on a results screen, level
 * locking, and how the level and settings buttons scale to a 1920 by 1080 screen. PagesShown lists
 * the page objects that exist, and Inset turns a GUITexture's pixel inset into four rounded
 * numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTest : GameTest
{
	static string[] PagesShown()
	{
		return new[] { "menu", "gunselection", "levelselection", "store", "settings" }.Where(p => Find(p) != null).ToArray();
	}

	static string Inset(string name)
	{
		Rect r = Find(name).GetComponent<GUITexture>().pixelInset;
		return string.Join(" ", new[] { r.x, r.y, r.width, r.height }.Select(v => System.Math.Round(v)));
	}

	[Fact]
	public void TheBackKeyTakesOneStepAPressDownToTheQuitCheck()
	{
		Load("Menu");
		Assert.Equal(new[] { "menu" }, PagesShown());
		// Escape steps back one page at a time: level selection goes to gun selection, then to the
		// menu, while the store goes straight to the menu.
		MenuCs._instance.ShowPage("levelselection");
		Host.Press(KeyCode.Escape);
		Assert.Equal(new[] { "gunselection" }, PagesShown());
		Host.Press(KeyCode.Escape);
		Assert.Equal(new[] { "menu" }, PagesShown());
		MenuCs._instance.ShowPage("store");
		Host.Press(KeyCode.Escape);
		Assert.Equal(new[] { "menu" }, PagesShown());
		Assert.Null(Find("QuitPage"));

		// On the menu the first Escape only opens QuitPage, and the second one quits.
		Host.Press(KeyCode.Escape);
		Assert.NotNull(Find("QuitPage"));
		Assert.False(Host.quit);
		Host.Press(KeyCode.Escape);
		Assert.True(Host.quit);
	}

	[Fact]
	public void TheBackKeyOnAResultsScreenOpensLevelSelection()
	{
		// The results scene holds only a NavigationBack object.
		Host.RegisterLevel("LevelFailedd", () => new GameObject("NavigationBack").AddComponent<NavigationBack>());
		Load("LevelFailedd");
		Host.Press(KeyCode.Escape);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(new[] { "levelselection" }, PagesShown());
	}

	[Fact]
	public void ANewPlayerStartsLevel1OnlyAndTheButtonsScale()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		OpenPage("levelselection");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
		Assert.Equal("135 810 270 150", Inset("LevelButton1"));

		// Level 2 is locked for a new player, so tapping it leaves the menu loaded, while level 1
		// loads at once.
		Host.Tap(Scenes.Center("LevelButton2"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Host.Tap(Scenes.Center("LevelButton1"));
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal("Level1", Loading.LevelToLoad);
	}

	[Fact]
	public void SettingsScaleToTheScreenAndClosingRunsTimeAgain()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		OpenPage("settings");
		Assert.Equal("1650 900 120 120", Inset("SettingsClose"));
		// The background is 1.2 times the screen each way: 2304 by 1296.
		Assert.Equal("-960 -540 2304 1296", Inset("SettingsBackground"));

		// Closing with the button or by releasing Escape puts timeScale back to 1 from 0.3.
		Time.timeScale = 0.3f;
		Host.Tap(Scenes.Center("SettingsClose"));
		Assert.Null(Find("settings"));
		Assert.Equal(1f, Time.timeScale);

		MenuCs._instance.ShowPage("settings");
		Time.timeScale = 0.3f;
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.Null(Find("settings"));
		Assert.Equal(1f, Time.timeScale);
	}
}
