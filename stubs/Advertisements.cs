// Stands in for the Unity Ads service (UnityEngine.Advertisements), which can't be had here: no ad
// is shown. The host side sets whether a video is ready and how the viewer ends it.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Host side: whether a video is ready, and how the viewer ends it.</summary>
		public static bool ready;
		public static ShowResult viewerResult = ShowResult.Finished;

		public static bool IsReady(string placementId) { return ready; }

		public static void Show(string placementId, ShowOptions options)
		{
			if (options.resultCallback != null) options.resultCallback(viewerResult);
		}
	}
}
