/*
 * Exercises billing, notifications and Play Games. GoogleIAB's prices, owned list and paid flag
 * set up each purchase, and purchasesStarted records it; OneSignal.Deliver hands in notifications,
 * and PlayGameServices records what was shown, unlocked and saved. The tests read the results back
 * from PlayerPrefs and the log.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Prime31;
using UnityEngine;
using Xunit;

public class ServicesTest : GameTest
{
	/// <summary>
	/// As the tests assert, index 0 removes ads, 1 and 5 grant coins, 6 unlocks every level and 7
	/// unlocks a gun.
	/// </summary>
	static readonly string[] skus = InAppPurchaseManager.allSkus;

	[Fact]
	public void TheInventoryStoresPricesAndGrantsOwnedProducts()
	{
		GoogleIAB.prices[skus[1]] = "$0.99";
		GoogleIAB.owned.Add(skus[1]);
		Load("Menu");
		// By 5.1 seconds after the menu loads, the inventory has stored the price under the
		// product's own key, and the owned product has been granted and consumed.
		Host.Frames(5.1f);
		Assert.Equal("$0.99", PlayerPrefs.GetString(skus[1]));
		Assert.Equal(20000, PlayerPrefs.GetInt("totalmoney"));
		Assert.Empty(GoogleIAB.owned);
	}

	[Fact]
	public void PaidPurchasesGrantTheirProductsAndNoAdsStopsTheAdAction()
	{
		GoogleIAB.paid = true;
		OpenPage("store");
		JStore.instance.RemoveAds();
		// Two RemoveAds calls start only one purchase.
		JStore.instance.RemoveAds();
		Assert.Equal(new[] { skus[0] }, GoogleIAB.purchasesStarted);
		Assert.Equal("true", PlayerPrefs.GetString("NoAdsDone"));

		GoogleIAB.purchaseProduct(skus[5]);
		Assert.Equal(600000, PlayerPrefs.GetInt("totalmoney"));
		GoogleIAB.owned.Add("other.product");
		// A product not in the list is consumed without adding coins.
		GoogleIAB.purchaseProduct("other.product");
		Assert.Empty(GoogleIAB.owned);
		Assert.Equal(600000, PlayerPrefs.GetInt("totalmoney"));

		GoogleIAB.purchaseProduct(skus[7]);
		// The gun and level unlocks open their pages only after two frames.
		Host.Frame();
		Host.Frame();
		Assert.Equal("true", PlayerPrefs.GetString("gununlocked9"));
		Assert.NotNull(Find("gunselection"));
		GoogleIAB.purchaseProduct(skus[6]);
		Host.Frame();
		Host.Frame();
		Assert.Equal(20, PlayerPrefs.GetInt("unlockedLevels"));
		Assert.NotNull(Find("levelselection"));

		Play();
		Assert.DoesNotContain("ad action", log.ToString());
	}

	[Fact]
	public void AnUnpaidPurchaseFailsAsksTheInventoryAgainAndCanBeRetried()
	{
		GoogleIAB.prices[skus[0]] = "$1.99";
		OpenPage("store");
		JStore.instance.RemoveAds();
		JStore.instance.UnlockAlllevels();
		// Unpaid purchases fail, so neither reward is granted, and the failure asks for the
		// inventory again, which stores the price.
		Assert.Equal(new[] { skus[0], skus[6] }, GoogleIAB.purchasesStarted);
		Assert.Equal("$1.99", PlayerPrefs.GetString(skus[0]));
		Assert.False(PlayerPrefs.HasKey("NoAdsDone"));
		Assert.False(PlayerPrefs.HasKey("unlockedLevels"));
	}

	[Fact]
	public void NotificationsAddCoinsAndUnlockSlotsOnlyWhenValid()
	{
		Load("Menu");
		// Train 3 sets the fourth character of the ten-character unlock string, and the coins
		// arrive with a toast.
		OneSignal.Deliver("gift", new Dictionary<string, object> { { "coins", 50 }, { "train", 3 } }, false);
		Assert.Equal(50, PlayerPrefs.GetInt("totalmoney"));
		Assert.Contains("Toast: 50 Coins added successfully..", log.ToString());
		Assert.Equal("1001000000", PlayerPrefs.GetString("TrainsUnlocked"));

		// Non-numeric coins, train 10, a delivery with its last flag set, and missing data each
		// change nothing.
		OneSignal.Deliver("gift", new Dictionary<string, object> { { "coins", "many" }, { "train", 10 } }, false);
		OneSignal.Deliver("gift", new Dictionary<string, object> { { "coins", 50 } }, true);
		OneSignal.Deliver("gift", null, false);
		Assert.Equal(50, PlayerPrefs.GetInt("totalmoney"));
		Assert.Equal("1001000000", PlayerPrefs.GetString("TrainsUnlocked"));

		PushNotificator.ShowLocalNotification(0);
		Assert.Equal(5, log.ToString().Split('\n').Count(l => l.StartsWith("----wklyNotification rnd::")));
	}

	[Fact]
	public void PlayGamesSignsInFirstAndUnlocksAchievementsByLevel()
	{
		Load("Menu");
		Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));
		// Before sign-in completes nothing is shown, yet the achievements request still appears
		// after two frames, ahead of the leaderboard.
		GSConfig.ShowAchievements();
		Assert.Empty(PlayGameServices.shown);
		Host.Frame();
		Host.Frame();
		GSConfig.ShowLeaderBoard();
		Assert.Equal(new[] { "achievements", "leaderboard " + GSConfig.LeaderBoardID }, PlayGameServices.shown);

		PlayerPrefs.SetInt("unlockedLevels", 6);
		// Six unlocked levels earn the first three achievements.
		GSConfig.CheckAchievments();
		Assert.Equal(new[] { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3 }, PlayGameServices.unlockedAchievements);
		PlayerPrefs.SetInt("totalCoins", 50);
		GSConfig.SaveMyDataSavedGames();
		Assert.Equal("1_50_1", Encoding.UTF8.GetString(PlayGameServices.snapshots["trainsimSavedKey"]));

		PlayerPrefs.SetInt("LevelUnlocked", 4);
		GSConfig1.checkAchievments();
		Assert.Contains("Ach2", log.ToString());
		Assert.DoesNotContain("Ach3", log.ToString());
	}
}
