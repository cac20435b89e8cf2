// Stands in for the Prime31 Play Games plugin, a sign-in service that can't be had here: it signs in
// at once when asked and keeps what it was asked (achievements unlocked, pages shown, snapshots
// saved) for the host to read.
using System.Collections.Generic;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { MANUAL, LONGEST_PLAYTIME, LAST_KNOWN_GOOD, MOST_RECENTLY_MODIFIED, HIGHEST_PROGRESS }

	public static class PlayGameServices
	{
		public static bool signedIn;
		public static List<string> unlockedAchievements = new List<string>();
		public static List<string> shown = new List<string>();
		public static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();

		public static bool isSignedIn() { return signedIn; }
		public static void authenticate() { signedIn = true; }

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			if (!unlockedAchievements.Contains(achievementId)) unlockedAchievements.Add(achievementId);
		}

		public static void showAchievements() { shown.Add("achievements"); }
		public static void showLeaderboard(string leaderboardId) { shown.Add("leaderboard " + leaderboardId); }
		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete) { shown.Add("snapshots"); }
		public static void loadSnapshot(string name) { shown.Add("snapshot " + name); }

		public static void saveSnapshot(string name, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
		{
			snapshots[name] = data;
		}

		/// <summary>Host side: signed out, nothing asked.</summary>
		public static void Reset()
		{
			signedIn = false;
			unlockedAchievements.Clear();
			shown.Clear();
			snapshots.Clear();
		}
	}
}
