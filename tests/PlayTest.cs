using UnityEngine;
using Xunit;

public class PlayTest : GameTest
{
	[Fact]
	public void Level1IsPlayedFromTheMenuToCompletion()
	{
		Play();
		string[] targets = { "Box", "Ghost", "BlueBottle", "YellowBottle", "PinkBottle", "SpecialBottle", "GreenBottle" };
		for (int i = 0; i < targets.Length; i++)
		{
			if (i > 0) Aim(10);
			Shoot();
		}
		Assert.Equal("0", Text("TargetText"));
		Assert.Equal("70", Text("ScoreText"));
		for (int i = 0; i < 600 && Application.loadedLevelName != "Menu"; i++) Host.Frame();
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal("levelselection", MenuCs.currentPage);
	}
}
