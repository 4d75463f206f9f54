// Stand-in for Google Play Games: no sign-in and no service; the steps of each incremental achievement
// are kept in memory, and every increment answers success.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public readonly Dictionary<string, int> Steps = new Dictionary<string, int>();

		public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
		{
			Steps[achievementId] = Steps.GetValueOrDefault(achievementId) + steps;
			callback(true);
		}
	}
}
