// Stands in for the OneSignal push service, which can't be had here: it keeps the game's handler and
// its tags, and the host side delivers a notification to that handler as the service would.
using System.Collections.Generic;

public static class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static NotificationReceived handler;
	public static Dictionary<string, string> tags = new Dictionary<string, string>();

	public static void Init(string appId, string googleProjectNumber, NotificationReceived notificationDelegate) { handler = notificationDelegate; }
	public static void EnableVibrate(bool enable) { }
	public static void EnableInAppAlertNotification(bool enable) { }
	public static void SendTag(string key, string value) { tags[key] = value; }

	/// <summary>Host side: a notification arrives.</summary>
	public static void Deliver(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		handler(message, additionalData, isActive);
	}
}
