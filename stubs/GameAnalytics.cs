// Stand-in for the GameAnalytics SDK: prints each progression event and keeps nothing.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Start, Complete }

	public static class GameAnalytics
	{
		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
		{
			Engine.Show("analytics: " + progressionStatus + " " + progression01);
		}
	}
}
