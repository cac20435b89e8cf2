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
				if (Menu.currentPage == "gunselection") {
					Menu._instance.ShowMenu ();
				}
				if (Menu.currentPage == "levelselection") {	
					Menu._instance.ShowGunSelectionFrmLs ();	
				}
				if (Menu.currentPage == "store" || Menu.currentPage == "settings") {
					Menu._instance.ShowMenuFromStore ();
				}
				if (Menu.currentPage == "menu") {
					FindObjectOfType<QuitPageCs> ().CheckQuit ();
				}		
			}

			// Results screens send the back key straight to the menu, flagging fromLevelComplete
			// first so the menu knows where it came from.
			if (Application.loadedLevelName == "LevelComplete" || Application.loadedLevelName == "LevelFailedd") {
				Menu.fromLevelComplete = true;
				Application.LoadLevel ("Menu");
			}		
		}		
	}
}
