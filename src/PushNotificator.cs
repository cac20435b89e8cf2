/*
 * Connects the game to the OneSignal push service and acts on incoming pushes. Start initialises
 * the service, turns off vibration and in-app alerts, and subscribes to a tester event whose
 * answer is sent back as a tag. HandleNotification may add coins or set one train flag, and both
 * are stored in PlayerPrefs. The static local-notification helpers pick a random message and keep
 * a weekly ID in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PushNotificator : MonoBehaviour 
{

    #region VARIABLES

    private string notificationText = "Pushwoosh is not initialized";
    public static string PushTag = string.Empty;
    private static int wklyNotificationID = 0;
	static string localNotifText = "Lives full - Come back to Pastry Mania..!";

	static string[] localNotifList={
		"Yummy, Tasty, Delicious Pastries awaits you!",
		"Come back to Pastry Mania and play the next level!",
		"We miss you @ Pastry Mania",
		"Get ready to conquer Pastry World! Play Now!"
	};

	private static OneSignal.NotificationReceived bw;

	#endregion	

	#region MY_METHODS

	void Start()
	{
		OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
		OneSignal.EnableVibrate (false);
		OneSignal.EnableInAppAlertNotification (false);

		GameConfigs2015.TesterEventIm += imtester;
		

	}

	/// <summary>
	/// Reports the tester flag as tag testertimuz: "1" for true, "0" for false.
	/// </summary>
	void imtester(bool iam){
		if (iam) {
			Debug.Log ("I'm tester..");
			setPushTag ("testertimuz", "1");
		} else {
			Debug.Log ("I'm Not tester..");
			setPushTag ("testertimuz", "0");
		}
	}

	
	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) 
	{
		print ("GameControllerExample:HandleNotification:message" + message);

		// Rewards apply only when a payload exists and isActive is false; any other case is only
		// logged.
		if(additionalData!=null && isActive == false){
					    
			int pushcoins;
			// The value goes through Convert.ToString first, so a number or a numeric string both
			// parse. For example, coins "50" with 120 stored saves 170, and a non-numeric value
			// skips the reward.
			if(additionalData.ContainsKey("coins") && int.TryParse(Convert.ToString(additionalData["coins"]), out pushcoins)){
				int tempcoins =  PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
				tempcoins += pushcoins;
				PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, tempcoins);
				gameConfigs.mee.jarToast(additionalData["coins"].ToString()+" Coins added successfully..");
			}
				
			int pushtraindata;
			if(additionalData.ContainsKey("train") && int.TryParse(Convert.ToString(additionalData["train"]), out pushtraindata)){
				// The unlock state holds one character per train; with no saved key the default
				// marks only the first train.
				string trainsUnlocked = PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString, "1000000000");
				if (pushtraindata >= 0 && pushtraindata < trainsUnlocked.Length) {
					// Remove followed by Insert replaces a single character, so index 3 turns
					// "1000000000" into "1001000000"; the range check above drops any index
					// outside the string.
					string tempTrainPush = trainsUnlocked.Remove (pushtraindata, 1);
					string insertedString = tempTrainPush.Insert (pushtraindata, "1");
					PlayerPrefs.SetString (GlobalVariables.sTrainsUnlockedString, insertedString);
					string tempunlockpush = PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString);
					Debug.Log ("trains push data " + tempunlockpush);
				}
			}
			
		}else{
			Debug.Log("Push Opened=additiondataw="+additionalData+" isActive="+isActive+"");
		}

		
	}


	public static void setPushTag(string key,string value)
	{
		OneSignal.SendTag (key, value);
	}


	public static void ShowLocalNotification(int seconds)
	{
		ClearLocalNotifications();
		// Five passes at offsets of 3, 6, 9, 12 and 15 days in seconds, from 259200 up to 1296000.
		for (int wInd = 1; wInd < 6; wInd++) {
			ShowWeeklyNotification(wInd * 3 * 24 * 60 * 60);
		}
	}

	public static void ClearLocalNotifications()
	{
	}

	public static void ShowWeeklyNotification(int seconds){
		// With int bounds, Range excludes the upper one, so the index is 0 to 3 across the four
		// messages.
		int rInd = UnityEngine.Random.Range (0, localNotifList.Length);

		Debug.Log("----wklyNotification rnd::"+ rInd);

		if (PlayerPrefs.HasKey("wklyNotificationID"))
		{
			wklyNotificationID = PlayerPrefs.GetInt("wklyNotificationID");
		}

		PlayerPrefs.SetInt("wklyNotificationID", wklyNotificationID);
	}
	#endregion
}
