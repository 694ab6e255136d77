// Stand-in for the Unity engine's social platform (Google Play Games sign-in, achievements and
// leaderboards), a sign-in service that is not here: each call writes a line naming what it shows.
namespace UnityEngine.SocialPlatforms
{
	public static class Social
	{
		public static void ShowAchievementsUI ()
		{
			System.Console.WriteLine ("Social: achievements UI");
		}

		public static void ShowLeaderboardUI ()
		{
			System.Console.WriteLine ("Social: leaderboard UI");
		}
	}
}
