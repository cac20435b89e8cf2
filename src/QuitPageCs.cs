using UnityEngine;

/// <summary>
/// The quit check of the main menu: the first back press shows the quit page, the next one quits.
/// </summary>
public class QuitPageCs : MonoBehaviour {

	public GameObject quitPage;

	public void CheckQuit () {
		if (quitPage.activeInHierarchy) {
			Application.Quit ();
		} else {
			quitPage.SetActive (true);
		}
	}
}
