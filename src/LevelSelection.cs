/*
 * Shows the level buttons: Start scales child GUITextures from the ScreenWidth×ScreenHeight design
 * size to the screen and makes sure at least one level is unlocked, and Update turns a tap on an
 * unlocked button into loading scene "Level" plus its number.
 */
using UnityEngine;


using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public static int level=1;

public 	GUITexture[] leveltex;
	public int[] target;

	private float DivideX;
	private float DivideY;
	private float DivideWidth;                    
	private float DivideHeight;                   
	public float ScreenWidth ;              
	public float ScreenHeight ;

	public GUITexture[] allTextures;
	// Use this for initialization
	void Start () {
		allTextures = GetComponentsInChildren<GUITexture>();
		SetUIResolution ();
		if (PlayerPrefs.GetInt ("unlockedLevels") <= 0) {
			PlayerPrefs.SetInt ("unlockedLevels", 1);
		}
		// level starts at the highest unlocked level, 1 when none is saved.
		level = PlayerPrefs.GetInt ("unlockedLevels");
	}
	void SetUIResolution(){
		foreach (GUITexture tex in allTextures)
		{
			// Each ratio is design size over inset value: ScreenWidth 1280 and x 320 give 4, so a
			// 1920-wide screen places it at 480; an inset value of 0 gives infinity and stays 0.
			DivideX = ScreenWidth / tex.pixelInset.x;
			DivideY = ScreenHeight / tex.pixelInset.y;
			DivideWidth = ScreenWidth / tex.pixelInset.width;
			DivideHeight = ScreenHeight / tex.pixelInset.height;

			tex.pixelInset = new Rect((Screen.width / DivideX), (Screen.height / DivideY), (Screen.width / DivideWidth), (Screen.height / DivideHeight));
		}
	}
	
	// A tap on an unlocked level's button starts that level through the loading scene.
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			for (int i = 0; i < leveltex.Length; i++) {
				if (leveltex [i].GetScreenRect ().Contains (Input.mousePosition) && i < PlayerPrefs.GetInt ("unlockedLevels")) {
					level = i + 1;
					Application.LoadLevel ("LoadingScene");
					Loading.LevelToLoad = "Level" + level;
				}
			}
		}
	}
}
