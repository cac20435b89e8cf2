// The start: the host's part in one short run. From the menu it taps level 1, closes the objectives
// popup as its button would, then aims at each target and taps the shoot button until the level is
// complete and the menu is back, printing the HUD as it goes.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		Scenes.Register();
		Application.LoadLevel("Menu");
		Host.Frame();
		Host.Frame();
		MenuCs._instance.ShowPage("levelselection"); // the menu's play button
		Host.Frame();
		Host.Tap(Scenes.Center("LevelButton1"));
		Host.Frames(0.6f);
		TargetPopUp popUp = UnityEngine.Object.FindObjectOfType<TargetPopUp>();
		Console.WriteLine("Objectives: targets " + popUp.targetTxt.text + ", bullets " + popUp.bulletTxt.text + ", seconds " + popUp.timeTxt.text);
		popUp.ClosePopUp(); // its close button
		Host.Frame();
		PrintHud();

		string[] targets = { "Box", "Ghost", "BlueBottle", "YellowBottle", "PinkBottle", "SpecialBottle", "GreenBottle" };
		for (int i = 0; i < targets.Length; i++)
		{
			if (i > 0) Scenes.Drag(50, 0); // 10 degrees to the right
			Host.Tap(Scenes.Center("shoot-button"));
			Console.Write("Shot at " + targets[i] + ": ");
			PrintHud();
		}
		for (int i = 0; i < 600 && Application.loadedLevelName != "Menu"; i++) Host.Frame();
		Host.Frame();
		Console.WriteLine("Back in " + Application.loadedLevelName + " on page " + MenuCs.currentPage + "; unlocked levels: " + PlayerPrefs.GetInt("unlockedLevels"));
	}

	static void PrintHud()
	{
		Console.WriteLine("score " + Text("ScoreText") + ", targets " + Text("TargetText") + ", bullets " + Text("BulletText") + ", time " + Text("TimeText"));
	}

	static string Text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }
}
