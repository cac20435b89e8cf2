using UnityEngine;

/// <summary>
/// The scene's toasts and ad actions; the others find this instance through mee.
/// </summary>
public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	public static string INGAME_page = "ingame";
	// The PlayerPrefs key that the store sets to "true" when "No Ads" is bought.
	public static string NoAdsDone = "NoAdsDone";
	public static bool ForMobile = true;

	void Awake () {
		mee = this;
	}

	public void jarToast (string message) {
		Debug.Log ("Toast: " + message);
	}

	/// <summary>
	/// The ad action of a page: the interstitial, unless "No Ads" was bought.
	/// </summary>
	public void runActions (string page, int n) {
		if (PlayerPrefs.GetString (NoAdsDone) != "true") {
			print ("ad action " + page + " " + n);
			FindObjectOfType<CBMessages> ().showInterstitial ();
		}
	}
}
