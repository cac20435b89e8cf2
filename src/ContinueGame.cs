using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ContinueGame : MonoBehaviour {

	public GameObject popUp;
	public Text resonText;

	// Use this for initialization
	void Start () {
		popUp.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ShowPopUp(){
		popUp.SetActive (true);
		//show reasion of failure
		resonText.text=GameManager.failedReason;
	}
	public void ClosePopUpAndShowFail(){
		popUp.SetActive (false);
		
		foreach(GameObject c in GameManager.instance.allChars){
			c.GetComponent<TargetCharacter>().Die();
			print(c.name);
		}
		//show Fail Pannel
		GameManager.instance.LevelFailedCall();
	}
	void ContinueAfterVideo(){
		//call gamemanager and tell him to continue
		GameManager.instance.AfterGameContinue();
		//close the popup and continue
		popUp.SetActive(false);
	}
	private void WatchVideoForReward()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions {
				resultCallback = result => {
					Debug.Log ("UnityAdsss=" + result.ToString ());			
					// Skipped or failed videos leave the popup open.
					if(result.ToString ()=="Finished"){
						for(int i=1;i<=20;i++)
						{
							// Resumes in the scenes named "Level1" to "Level20".
							if(Application.loadedLevelName=="Level"+i){
								ContinueAfterVideo();
								gameConfigs.mee.jarToast("Game Continued...");
							}
						}
					}
				}
			};
			Advertisement.Show ("rewardedVideo", options);
		} else if(gameConfigs.mee){
			gameConfigs.mee.jarToast ("Video is getting ready, please wait");
		}
	}
	
	public void ContinueToGame(){
		print("continue after watching video");
		//show video here
		WatchVideoForReward ();

		
	}
}
