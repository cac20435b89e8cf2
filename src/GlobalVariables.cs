/// <summary>
/// PlayerPrefs keys shared by the scripts.
/// </summary>
public class GlobalVariables {

	// The coin total is the game's currency, "totalmoney", which the store credits.
	public static string sTotalCoinsAvaliable = "totalmoney";
	// One character a slot, '1' when unlocked.
	public static string sTrainsUnlockedString = "TrainsUnlocked";
}
