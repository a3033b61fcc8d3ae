// Stand-in for the Google Play Games plug-in (a sign-in service): its player always signs in, and it
// prints the achievements and scores reported to it and the screens asked of it.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static void Activate() { Social.Active = new PlayGamesPlatform(); }

		public ILocalUser localUser { get { return this; } }

		/// <summary>
		/// Always succeeds, unlike Google Play Games, where sign-in can fail.
		/// </summary>
		public void Authenticate(Action<bool> callback) { Console.WriteLine("Google Play: signed in"); callback(true); }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("Google Play: achievement " + achievementID + " " + progress + "%");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Google Play: score " + score + " on " + board);
			callback(true);
		}

		public void ShowAchievementsUI() { Console.WriteLine("Google Play: achievements shown"); }

		public void ShowLeaderboardUI(string board) { Console.WriteLine("Google Play: leaderboard " + board + " shown"); }
	}
}
