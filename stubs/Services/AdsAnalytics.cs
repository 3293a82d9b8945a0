// Stand-ins for Unity's ad service (UnityEngine.Advertisements) and analytics service (UnityEngine.Analytics).
// No ad is ever ready unless a test's own
// call to StandIn.Ads.MakeReady makes one ready; analytics events are kept in StandIn.Analytics.Events.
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
		public static void Initialize(string gameId) { StandIn.Ads.GameId = gameId; }

		public static bool IsReady() { return StandIn.Ads.ready != null; }

		public static bool IsReady(string placementId) { return IsReady(); }

		public static void Show() { Show(null, null); }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult? result = StandIn.Ads.ready;
			StandIn.Ads.ready = null;
			StandIn.Ads.Shown.Add(placementId);
			if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result ?? ShowResult.Failed);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			StandIn.Analytics.Events.Add((customEventName, new Dictionary<string, object>(eventData)));
		}
	}
}

namespace StandIn
{
	public static class Ads
	{
		internal static UnityEngine.Advertisements.ShowResult? ready;
		public static string GameId;
		public static readonly List<string> Shown = new List<string>();

		// for tests only: the next ad asked for is ready and ends with this result
		public static void MakeReady(UnityEngine.Advertisements.ShowResult result) { ready = result; }

		internal static void Reset()
		{
			ready = null;
			GameId = null;
			Shown.Clear();
		}
	}

	public static class Analytics
	{
		public static readonly List<(string name, Dictionary<string, object> data)> Events = new List<(string, Dictionary<string, object>)>();
	}
}
