using UnityEngine;
using UnityEngine.UI;

public class TargetPopUp : MonoBehaviour {

	public Text targetTxt;
	public Text bulletTxt;
	public Text timeTxt;
	public GameObject HUD;

	// Use this for initialization
	void Start () {
		// Invoke uses scaled time, so with timeScale at 0 the values are never filled.
		Invoke ("AssignValues",0.01f);
	}
	
	void AssignValues(){
		HUD.SetActive(false);
		targetTxt.text = GameManager.instance.Tgcount.ToString();
		bulletTxt.text = GameManager.instance.btscount.ToString();
		timeTxt.text = (GameManager.instance.time/60).ToString();
	}

	/// <summary>
	/// Resumes play and brings the HUD back.
	/// </summary>
	public void ClosePopUp (){
		print ("close");
		Time.timeScale = 1f;
		HUD.SetActive(true);
		gameObject.SetActive(false);
	}
}
