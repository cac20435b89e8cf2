using UnityEngine;

public class NavigationBack : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		Navigate ();
	}

	void Navigate ()
	{
		// The page checks are separate ifs, not else-ifs, so one key press tests every page name
		// in turn.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (Application.loadedLevelName == "Menu") {
				if (MenuCs.currentPage == "gunselection") {
					MenuCs._instance.ShowMenu ();
				}
				if (MenuCs.currentPage == "levelselection") {	
					MenuCs._instance.ShowGunSelectionFrmLs ();	
				}
				if (MenuCs.currentPage == "store" || MenuCs.currentPage == "settings") {
					MenuCs._instance.ShowMenuFromStore ();
				}
				if (MenuCs.currentPage == "menu") {
					FindObjectOfType<QuitPageCs> ().CheckQuit ();
				}		
			}

			// Results screens send the back key straight to the menu, flagging fromLevelComplete
			// first so the menu knows where it came from.
			if (Application.loadedLevelName == "LevelComplete" || Application.loadedLevelName == "LevelFailedd") {
				MenuCs.fromLevelComplete = true;
				Application.LoadLevel ("Menu");
			}		
		}		
	}
}
