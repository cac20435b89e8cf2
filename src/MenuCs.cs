using UnityEngine;

/// <summary>
/// The menu scene's pages ("menu", "gunselection", "levelselection", "store", "settings"), one
/// shown at a time. After a level the menu opens on level selection, else on the page last shown.
/// </summary>
public class MenuCs : MonoBehaviour {

	public static MenuCs _instance;
	public static string currentPage = "menu";
	public static bool fromLevelComplete;
	public static bool fromLevelFailed;

	public GameObject[] pages;

	void Awake () {
		_instance = this;
	}

	void Start () {
		if (fromLevelComplete || fromLevelFailed) {
			currentPage = "levelselection";
		}
		fromLevelComplete = false;
		fromLevelFailed = false;
		ShowPage (currentPage);
	}

	public void ShowPage (string page) {
		foreach (GameObject p in pages) {
			p.SetActive (p.name == page);
		}
		currentPage = page;
	}

	public void ShowMenu () {
		ShowPage ("menu");
	}

	public void ShowGunSelectionFrmLs () {
		ShowPage ("gunselection");
	}

	public void ShowMenuFromStore () {
		ShowPage ("menu");
	}
}
