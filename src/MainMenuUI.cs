/*
 * Runs the main menu. On start it clears any pause state, counts visits for the rate prompt and
 * shows ads unless the remove-ads flag is saved. Button handlers then toggle the menu,
 * level-selection, help, exit and rate panels. Play ends the "Main Menu" progression event and
 * starts "Level Selection", which LevelSelection closes when a level is picked.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour {

	public GameObject menu;
	public GameObject level;
	public GameObject exit;
	public GameObject rateus;
	public GameObject help;
	private Animator animator;
	
	// Use this for initialization
	void Start () {
		// Time scale and audio are restored so the menu runs at normal speed with sound even if
		// the previous scene was paused.
		Time.timeScale = 1;
		AudioListener.pause = false;
		animator = gameObject.GetComponent<Animator>();
        
        Preferences.Instance.RateUs++;
		#region AD
		// Ads start hidden and the banner is removed; they are re-enabled and shown only when the
		// remove-ads purchase flag is not set.
		ConsoliAds.Instance.hideAds = true;
		ConsoliAds.Instance.HideBanner();
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
		{
			print ("Add call");
			ConsoliAds.Instance.hideAds = false;
			ConsoliAds.Instance.ShowInterstitial(0);

			ConsoliAds.Instance.ShowBanner(0);

		}

		#endregion
		GA_TestLogEvents.Instance.GameAnalyticeEventStart("Main Menu");
	}
	
	
	// Update is called once per frame
	void Update () {
	    
		// Escape, the Android back key, opens the exit dialog and Space closes it. GetKey is true
		// on every frame the key is held, not only on the first.
		if(Input.GetKey(KeyCode.Escape))//Back Key
		{
			exit.SetActive(true);
		}
		else if(Input.GetKey(KeyCode.Space))
		{
			exit.SetActive(false);
		}
	}
#region UI
	public void Play()
	{
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd("Main Menu");
		menu.SetActive(false);
		level.SetActive(true);
     
		#region AD
		// The same purchase flag gates this interstitial, so buyers of ad removal skip it when
		// entering level selection.
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
		{
			ConsoliAds.Instance.ShowInterstitial(1);

		}

		#endregion
		GA_TestLogEvents.Instance.GameAnalyticeEventStart("Level Selection");
	}
	public void MoreFun()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio+Ltd");
	}
	public void RateUs()
	{
		NPBinding.Utility.RateMyApp.AskForReviewNow();
	}
	public void RemoveAdsUp()
	{
		Debug.Log ("Remove ADs btn pressed");
		GSF_InAppController.Instance.BuyInAppProduct(0);
	}
	public void Restore()
	{
		GSF_InAppController.Instance.RestorePurchases();
	}
	public void Help()
	{
		help.SetActive (true);
	}
	public void CloseHelp()
	{
		help.SetActive (false);
	}
	public void Settings()
	{
	}
	
	public void Exit()
	{
			exit.SetActive(true);
	}
	public void Exitok()
	{
		Application.Quit();
	}

	public void CloseLevelSelection()
	{
		// Reverses Play's panel swap, but no progression event is sent here.
		level.SetActive(false);
		menu.SetActive(true);
		#region AD
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
		{
			ConsoliAds.Instance.ShowInterstitial(0);
		}
		#endregion
	}

	public void NoExit()
	{
		exit.SetActive(false);
	}
	public void RateUsNow()
	{
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
		rateus.SetActive (false);
	}
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void RateUsLater()
	{
		rateus.SetActive (false);
	}
#endregion
}
