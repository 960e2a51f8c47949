// Stands in for the Google Play Games plug-in's platform: sign-in succeeds locally, saved games are local
// files (SavedGame.cs), and achievement reports are recorded in AchievementReports for tests to read.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly List<KeyValuePair<string, double>> AchievementReports = new List<KeyValuePair<string, double>>();

		static PlayGamesPlatform sInstance;

		readonly ISavedGameClient mSavedGame = new LocalSavedGameClient();
		bool mAuthenticated;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get { return sInstance ?? (sInstance = new PlayGamesPlatform()); }
		}

		/// <summary>
		/// The configuration is ignored here.
		/// </summary>
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			sInstance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get { return mAuthenticated; } }

		/// <summary>
		/// Always signs in and calls back with true at once, whereas the real plug-in signs in
		/// through Google Play services and can report failure.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			mAuthenticated = true;
			if (callback != null)
				callback(true);
		}

		public void SignOut()
		{
			mAuthenticated = false;
		}

		public ISavedGameClient SavedGame
		{
			get { return mSavedGame; }
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			AchievementReports.Add(new KeyValuePair<string, double>(achievementID, progress));
			if (callback != null)
				callback(true);
		}
	}
}
