using UnityEngine;

/// <summary>
/// The "LoadingScene": it loads LevelToLoad.
/// </summary>
public class Loading : MonoBehaviour {

	public static string LevelToLoad;

	void Start () {
		Application.LoadLevel (LevelToLoad);
	}
}
