/*
 * Store screen that starts Google in-app purchases and allows only one to be started at a time.
 * Awake publishes the component as a static instance. Start subscribes to purchase failures, which
 * reopen the buttons.
 */
using System;
using UnityEngine;

public class JStore : MonoBehaviour {
	
	private GUITexture Store_Text;
	private GUITexture noads;
	private GUITexture unlockguns;
	private GUITexture unlockgunslevels;
	private GUITexture Exit_BT;
	
	private GUITexture Buy1;
	
	private GUITexture Buy2;
	
	private GUITexture Buy3;
	
	
	#region Singleton class: JStore
	
	public static JStore instance;
	private bool onTimeclick;
	private bool mgamesclicked;
	
	void Awake()
	{
		instance = this;
	}
	#endregion
	
	// Use this for initialization
	void Start () {
		
		checkLocks ();
		
		String _testKey = "YOUR_LICENSE_PUBLIC_KEY";
		
		onTimeclick = false;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		string[] quaries = new string[]{"com.daldalor.bottleshootexpert.noads","com.daldalor.bottleshootexpert.unlockalllevels"};
		
	}
	
	private void checkLocks() {
		
	}
	
	private void purchaseFailedEvent(string error, int response) {
		
		onTimeclick=false;
		
		string[] quaries = new string[]{"com.daldalor.bottleshootexpert.noads","com.daldalor.bottleshootexpert.unlockalllevels"};
		
	}
	
	private void queryInventoryFailedEvent(string error)
	{
	}
	
	
	/// <summary>
	/// Each store button starts its purchase once, until a failure clears onTimeclick.
	/// </summary>
	public void RemoveAds()
	{
		// Uses SKUs 0 and 6 of InAppPurchaseManager.allSkus, so that array needs at least seven
		// entries or these calls throw.
		Purchase (InAppPurchaseManager.allSkus [0]);
	}
	
	public void UnlockAlllevels(){
		Purchase (InAppPurchaseManager.allSkus [6]);
	}

	private void Purchase(string sku) {
		// Later clicks are ignored while a purchase is pending. In this class, only
		// purchaseFailedEvent resets the flag.
		if (!onTimeclick) {
			onTimeclick = true;
			GoogleIAB.purchaseProduct (sku);
		}
	}
	
}
