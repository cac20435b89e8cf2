/*
 * Connects the GoogleIAB billing plugin to saved game progress. Start initialises billing,
 * subscribes handlers to GoogleIABManager events and queries the store for allSkus five seconds
 * later. Query results cache each price in PlayerPrefs and consume owned purchases; purchase and
 * consume callbacks turn a product id into a saved reward by its position in allSkus.
 */
using UnityEngine;
using System.Collections.Generic;    // required for Lists

public class InAppPurchaseManager : MonoBehaviour
{
	public static string pricesArrayKey = "pricesArrayKey";
	public static List<string> prices = new List<string>();

	/// All our products
	public static string[] allSkus = new string[]{ "com.mellelix.halloweenshooter2017.noads", "com.mellelix.halloweenshooter2017.20kcandies",
		"com.mellelix.halloweenshooter2017.50kcandies","com.mellelix.halloweenshooter2017.100kcandies","com.mellelix.halloweenshooter2017.300kcandies"
		,"com.mellelix.halloweenshooter2017.600kcandies","com.mellelix.halloweenshooter2017.unlockalllevels","com.mellelix.halloweenshooter2017.unlockallguns"};


	/// Our products
	public static List<GoogleSkuInfo> storeProducts;

	void Start()
	{
		string[] myE = {"1","2","3"};

		// Overwrites the array stored under pricesArrayKey with three fixed entries on every
		// Start.
		PlayerPrefsX.SetStringArray (pricesArrayKey, myE);

		string base64EncodedPublicKey = "your public key from the Android developer portal here";
		base64EncodedPublicKey="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(base64EncodedPublicKey);

		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent; 
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent; 

		// Invoke counts game time, so the inventory query waits five unpaused seconds and does not
		// start while Time.timeScale is 0.
		Invoke("initQueryInventory", 5);
	}

	private void initQueryInventory()
	{
		// Asks the store about all eight product ids; the answer arrives in
		// queryInventorySucceededEvent or queryInventoryFailedEvent.
		GoogleIAB.queryInventory(allSkus);
    }

	void billingSupportedEvent ()
	{
		Debug.Log( "Renlatia billingSupportedEvent" );
	}

	void billingNotSupportedEvent (string error)
	{
		Debug.Log( "Renlatia billingNotSupportedEvent: " + error );
	}

	/// <summary>
	/// Rewards are chosen by a product id's position in allSkus, so reordering that array changes
	/// what each purchase grants: position 0 stores the no-ads flag, 1 to 5 add 20,000 to 600,000
	/// to the saved totalmoney, 6 unlocks levels and 7 unlocks guns.
	/// </summary>
	void purchaseSucceededEvent (GooglePurchase purchase)
	{
		Debug.Log( "Renlatia purchased Item=" +  purchase.productId );

		if (purchase.productId == allSkus [0])
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		else if (purchase.productId == allSkus [1])
		{

			// Adds to the stored balance, read as 0 when the key is missing: a balance of 1,500
			// becomes 21,500.
			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 20000);
		}
		else if (purchase.productId == allSkus [2])
		{

			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 50000);
		}
		else if (purchase.productId == allSkus [3])
		{

			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 100000);
		}
		else if (purchase.productId == allSkus [4])
		{

			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 300000);
		}
		else if (purchase.productId == allSkus [5])
		{

			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 600000);
		}
		else if (purchase.productId == allSkus [6])
		{
			// Sets the unlocked level count to 20 outright rather than adding, then reloads the
			// running scene and asks the menu for its level selection page.
			PlayerPrefs.SetInt ("unlockedLevels", 20);
			Application.LoadLevel(Application.loadedLevel);
			MenuCs._instance.ShowPage("levelselection");
		}
		else if (purchase.productId == allSkus [7])
		{
			PlayerPrefs.SetString ("gununlocked1", "true");
			PlayerPrefs.SetString ("gununlocked2", "true");
			PlayerPrefs.SetString ("gununlocked3", "true");
			PlayerPrefs.SetString ("gununlocked4", "true");
			PlayerPrefs.SetString ("gununlocked5", "true");
			PlayerPrefs.SetString ("gununlocked6", "true");
			PlayerPrefs.SetString ("gununlocked7", "true");
			PlayerPrefs.SetString ("gununlocked8", "true");
			PlayerPrefs.SetString ("gununlocked9", "true");
			Application.LoadLevel(Application.loadedLevel);
			MenuCs._instance.ShowPage("gunselection");
		}


		else
		{
			// Ids not in allSkus are consumed at the store with no reward.
			GoogleIAB.consumeProduct( purchase.productId );
		}
	}

	void purchaseFailedEvent ( string error, int response)
	{
		Debug.Log ("purchaseFailedEvent: " + error + ", response: " + response);
		// Querying again lets queryInventorySucceededEvent consume any purchase the store still
		// reports as owned.
		GoogleIAB.queryInventory (allSkus);
	}

	/// <summary>
	/// Errors are dropped, and storeProducts keeps its previous list, or null if no query has
	/// succeeded yet.
	/// </summary>
	void queryInventoryFailedEvent (string error)
	{
    }

	/// Called when the elements of the store have been gathered
	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		storeProducts = skus;

		// Found products already bought and not consumed yet -> consume
		foreach (GooglePurchase purchase in purchases)
		{
			Debug.Log( "Renlatia found owned Item Warning..###" + purchase.productId );
			// Each owned purchase is sent for consumption; when that succeeds,
			// consumePurchaseSucceededEvent grants the reward for its id.
			GoogleIAB.consumeProduct( purchase.productId);
		}

   		foreach (GoogleSkuInfo sku in skus)
		{
			// Caches the store's price string under the product id itself, so it can be read back
			// with PlayerPrefs.GetString(productId) without another query.
			PlayerPrefs.SetString(sku.productId, sku.price);

			Debug.Log ("-- Found items prices " + PlayerPrefs.GetString(sku.productId) + " " + sku.productId);
		}
	}

	/// <summary>
	/// Uses the same position-in-allSkus mapping as purchaseSucceededEvent; an id outside the list
	/// is sent to consumeProduct again.
	/// </summary>
	void consumePurchaseSucceededEvent (GooglePurchase purchase)
	{
		Debug.Log( "Renlatia purchased Item=" +  purchase.productId);
			
		if (purchase.productId == allSkus [0])
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		else if (purchase.productId == allSkus [1])
		{

			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 20000);
		}
		else if (purchase.productId == allSkus [2])
		{

			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 50000);
		}



		else if (purchase.productId == allSkus [3])
		{

			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 100000);
		}
		else if (purchase.productId == allSkus [4])
		{

			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 300000);
		}
		else if (purchase.productId == allSkus [5])
		{

			PlayerPrefs.SetInt ("totalmoney", PlayerPrefs.GetInt ("totalmoney") + 600000);
		}
		else if (purchase.productId == allSkus [6])
		{
			PlayerPrefs.SetInt ("unlockedLevels", 20);
			Application.LoadLevel(Application.loadedLevel);
			MenuCs._instance.ShowPage("levelselection");
		}
		else if (purchase.productId == allSkus [7])
		{
			PlayerPrefs.SetString ("gununlocked1", "true");
			PlayerPrefs.SetString ("gununlocked2", "true");
			PlayerPrefs.SetString ("gununlocked3", "true");
			PlayerPrefs.SetString ("gununlocked4", "true");
			PlayerPrefs.SetString ("gununlocked5", "true");
			PlayerPrefs.SetString ("gununlocked6", "true");
			PlayerPrefs.SetString ("gununlocked7", "true");
			PlayerPrefs.SetString ("gununlocked8", "true");
			PlayerPrefs.SetString ("gununlocked9", "true");
			Application.LoadLevel(Application.loadedLevel);
			MenuCs._instance.ShowPage("gunselection");
		}


		else
		{
			GoogleIAB.consumeProduct( purchase.productId );
		}
	}

	void consumePurchaseFailedEvent (string error)
	{
		// Only logged; the purchase stays owned, so the next inventory query tries to consume it
		// again.
		Debug.Log( "consumePurchaseFailedEvent: " + error);
	}
}
