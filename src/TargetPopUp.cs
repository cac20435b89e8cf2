using UnityEngine;
using UnityEngine.UI;

public class TargetPopUp : MonoBehaviour {

	public Text targetTxt;
	public Text bulletTxt;
	public Text timeTxt;
	public GameObject HUD;

	// Use this for initialization
	void Start () {
		// A zero delay fills the values after every Start, even with timeScale at 0.
		Invoke ("AssignValues",0f);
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
