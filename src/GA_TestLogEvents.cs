/*
 * Wraps GameAnalytics progression events in a lazily created singleton, so menu scripts can mark a
 * named stage as started or completed with a single call.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class GA_TestLogEvents : MonoBehaviour {
	private static GA_TestLogEvents instance;

	private GA_TestLogEvents()
	{}
	public static GA_TestLogEvents Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GA_TestLogEvents();
			}
			return instance;
		}
	}
	public void GameAnalyticeEventStart(string eventString)
	{
		GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, eventString);
	}
	public void GameAnalyticeEventEnd(string eventString)
	{
		GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, eventString);
	}
}
