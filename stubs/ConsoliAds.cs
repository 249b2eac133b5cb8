// Stand-in for the ConsoliAds ad add-on: prints the banner and interstitials it is asked to show
// or hide, and gives the rate-us address.
using UnityEngine;

public class ConsoliAds
{
	static ConsoliAds instance;
	public bool hideAds;
	public string rateUsURL = "market://details?id=com.example.game";

	public static ConsoliAds Instance
	{
		get { return instance ?? (instance = new ConsoliAds()); }
	}

	public void HideBanner()
	{
		Engine.Show("ads: banner hidden");
	}

	public void ShowBanner(int sceneIndex)
	{
		Engine.Show("ads: banner shown (" + sceneIndex + ")");
	}

	public void ShowInterstitial(int sceneIndex)
	{
		Engine.Show("ads: interstitial shown (" + sceneIndex + ")");
	}

	public string RateUsURL()
	{
		return rateUsURL;
	}
}
