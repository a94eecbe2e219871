// Stand-in for Unity Ads (UnityEngine.Advertisements): a video "shows" at once and ends as the host set.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Host side: whether a video is ready, and how the next ones end.</summary>
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;
		/// <summary>The placement of each video shown.</summary>
		public static List<string> shown = new List<string>();

		public static bool IsReady(string placementId = null) { return ready; }

		/// <summary>A video that is not ready fails, as in Unity Ads.</summary>
		public static void Show(string placementId, ShowOptions options = null)
		{
			ShowResult r = ready ? result : ShowResult.Failed;
			if (ready) shown.Add(placementId);
			Debug.Log("Unity Ads: video " + placementId + " " + r);
			if (options != null && options.resultCallback != null) options.resultCallback(r);
		}
	}
}
