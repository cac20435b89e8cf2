/*
 * Settings pop-up. On Start it rescales every child GUITexture from the design size in
 * ScreenWidth/ScreenHeight to the real screen, stretches the background and animates the panel in.
 * Escape or a tap on close restores timeScale 1 and hides it.
 */
using UnityEngine;

public class SettingsNew : MonoBehaviour {

	public GUITexture  bg;
	public GameObject popbg;
	public GUITexture close;


	float DivideX,DivideY,DivideWidth,DivideHeight;
	public float ScreenWidth;
	public float ScreenHeight;

	public GUITexture[] allTextures;


	void Start () {
		allTextures = GetComponentsInChildren<GUITexture>();		
		SetUIResolution();
		// Set after the rescale so the background keeps this size: 1.2 screens wide and high,
		// starting half a screen left of and below its position.
		bg.pixelInset = new Rect((-Screen.width/2),(-Screen.height)/2, Screen.width*1.2f,Screen.height*1.2f);

		iTween.ScaleFrom(popbg,iTween.Hash("x",-0.2f,"y",-0.2f, "time",0.5));
		iTween.FadeTo(close.gameObject, iTween.Hash("alpha",1,"time",.5f));
	}

	void SetUIResolution()
	{
		foreach (GUITexture texture in allTextures) {
			// Each inset is kept as a share of the design size. For example, x 200 on an 800-wide
			// design gives DivideX 4, so on a 1600-px screen x becomes 400. A zero inset gives an
			// infinite divisor and so stays zero.
			DivideX = ScreenWidth / texture.pixelInset.x;
			DivideY = ScreenHeight / texture.pixelInset.y;
			DivideWidth = ScreenWidth / texture.pixelInset.width;
			DivideHeight = ScreenHeight / texture.pixelInset.height;
			texture.pixelInset = new Rect(Screen.width / DivideX,
			                              Screen.height / DivideY,
			                              Screen.width / DivideWidth,
			                              Screen.height / DivideHeight);
		}
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Time.timeScale = 1;
			gameObject.SetActive(false);
		}

		if (Input.GetMouseButtonDown(0))
		{
			if(close.GetScreenRect().Contains(Input.mousePosition) && close.gameObject.activeInHierarchy)
			{
				iTween.PunchScale(close.gameObject,iTween.Hash("x",0.02,"y",0.02,"time",0.2F));
				Time.timeScale = 1;
				gameObject.SetActive(false);
			}
		}
	}
}
