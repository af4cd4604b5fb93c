// Stand-in for Prime31's Play Game Services plug-in, a leaderboard sign-in service that is not
// rebuilt: it keeps each board's best score in memory and prints the board when it is shown.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		static readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static void submitScore(string leaderboardId, long score)
		{
			if (!best.TryGetValue(leaderboardId, out long old) || score > old)
			{
				best[leaderboardId] = score;
			}
		}

		public static void showLeaderboard(string leaderboardId)
		{
			best.TryGetValue(leaderboardId, out long score);
			Debug.Log("Leaderboard " + leaderboardId + ": best score " + score);
		}
	}
}
