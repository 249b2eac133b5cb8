// Stand-in for the native plug-in's rate-my-app prompt: prints that the review prompt is shown.
using UnityEngine;

public static class NPBinding
{
	public static class Utility
	{
		public static class RateMyApp
		{
			public static void AskForReviewNow()
			{
				Engine.Show("review prompt shown");
			}
		}
	}
}
