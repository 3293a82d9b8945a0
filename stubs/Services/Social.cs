// Stand-in for the Google Play sign-in service (GooglePlayGames) and Unity's Social API: no server is reached.
// Signing in succeeds only when the settings SURVIVE_PLAY_ID and SURVIVE_PLAY_NAME give a local account;
// achievements reported and the service's screens asked for are recorded in StandIn.GooglePlay.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new StandIn.GooglePlay.Platform(false);

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : StandIn.GooglePlay.Platform
	{
		PlayGamesPlatform() : base(true) { }

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			UnityEngine.Social.Active = Instance;
			return Instance;
		}

		public void SignOut() { user.signedIn = false; }
	}
}

namespace GooglePlayGames.BasicApi
{
	internal static class ImportedOnly
	{
	}
}

namespace StandIn
{
	public static class GooglePlay
	{
		public static readonly System.Collections.Generic.List<string> Recorded = new System.Collections.Generic.List<string>();

		public class Platform : ISocialPlatform
		{
			internal readonly User user;

			internal Platform(bool signsIn) { user = new User { signsIn = signsIn }; }

			public ILocalUser localUser { get { return user; } }

			public void ShowAchievementsUI() { Recorded.Add("ShowAchievementsUI"); }

			public void ShowLeaderboardUI() { Recorded.Add("ShowLeaderboardUI"); }

			public void ReportProgress(string achievementID, double progress, Action<bool> callback)
			{
				Recorded.Add("ReportProgress " + achievementID + " " + progress);
				// The callback runs at once, before ReportProgress returns, whereas the Google
				// Play service answers later, once its server replies.
				callback(user.authenticated);
			}
		}

		internal class User : ILocalUser
		{
			internal bool signsIn, signedIn;

			public bool authenticated { get { return signedIn; } }
			public string userName { get { return signedIn ? Environment.GetEnvironmentVariable("SURVIVE_PLAY_NAME") : string.Empty; } }
			public string id { get { return signedIn ? Environment.GetEnvironmentVariable("SURVIVE_PLAY_ID") : string.Empty; } }

			public void Authenticate(Action<bool> callback)
			{
				signedIn = signsIn
					&& !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SURVIVE_PLAY_ID"))
					&& !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SURVIVE_PLAY_NAME"));
				callback(signedIn);
			}
		}

		internal static void Reset()
		{
			Recorded.Clear();
			GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
			UnityEngine.Social.Active = new Platform(false);
		}
	}
}
