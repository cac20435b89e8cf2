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
		// One page check a press, so the back key takes one step.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (Application.loadedLevelName == "Menu") {
				if (MenuCs.currentPage == "gunselection") {
					MenuCs._instance.ShowMenu ();
				} else if (MenuCs.currentPage == "levelselection") {	
					MenuCs._instance.ShowGunSelectionFrmLs ();	
				} else if (MenuCs.currentPage == "store" || MenuCs.currentPage == "settings") {
					MenuCs._instance.ShowMenuFromStore ();
				} else if (MenuCs.currentPage == "menu") {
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
