/*
 * Each test plays the main menu and checks what it shows and what it prints, such as ad,
 * analytics, store and scene messages. Play starts with empty preferences. Run restarts but keeps
 * what was saved, which lets a test store something and then open the menu again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void MainMenuOpensWithAdsAndCountsTheVisit()
	{
		// Play with no commands only opens scene 0, and that counts as one visit in RateUs.
		string output = Play();
		Assert.Equal(1, Preferences.Instance.RateUs);
		Assert.True(output.IndexOf("ads: banner hidden") < output.IndexOf("ads: banner shown"));
		Assert.Contains("ads: interstitial shown (0)", output);
		Assert.Contains("analytics: Start Main Menu", output);
	}

	[Fact]
	public void BoughtRemoveAdsKeepsTheAdsHidden()
	{
		Play();
		// The flag is set between runs, and Run keeps it, so the next menu open finds the ads
		// already bought.
		PlayerPrefs.SetInt("cts_unlock_remove_ads", 1);
		string output = Run("MainMenu Play");
		Assert.DoesNotContain("ads: banner shown", output);
		Assert.DoesNotContain("interstitial", output);
		Assert.True(ConsoliAds.Instance.hideAds);
	}

	[Fact]
	public void PlayOpensTheLevelSelectionAndCloseGoesBack()
	{
		string output = Play("MainMenu Play");
		Assert.True(Shown("LevelPanel") && !Shown("Menu"));
		// The interstitial count goes from 0 when the menu opens to 1 after Play.
		Assert.Contains("ads: interstitial shown (1)", output);
		Assert.True(output.IndexOf("analytics: Complete Main Menu") < output.IndexOf("analytics: Start Level Selection"));
		Commands.Run("MainMenu CloseLevelSelection");
		Assert.True(Shown("Menu") && !Shown("LevelPanel"));
	}

	[Fact]
	public void ExitDialogOpensClosesAndQuits()
	{
		Play("MainMenu Exit");
		Assert.True(Shown("ExitDialog"));
		Commands.Run("MainMenu NoExit");
		Assert.False(Shown("ExitDialog"));
		// Escape opens the exit dialog on the main menu, and another key such as Space closes it.
		Commands.Run("key Escape");
		Assert.True(Shown("ExitDialog"));
		Commands.Run("key Space");
		Assert.False(Shown("ExitDialog"));
		Assert.Contains("quit", Run("MainMenu Exitok"));
	}

	[Fact]
	public void HelpOpensAndCloses()
	{
		Play("MainMenu Help");
		Assert.True(Shown("HelpPanel"));
		Commands.Run("MainMenu CloseHelp");
		Assert.False(Shown("HelpPanel"));
	}

	[Fact]
	public void StoreLinksOpenAndTheRatePanelHides()
	{
		string output = Play("MainMenu MoreFun", "MainMenu RateUs", "MainMenu RateUsNow");
		Assert.Contains("url opened: https://play.google.com/store/apps/developer?id=Sample+Studio+Ltd", output);
		Assert.Contains("review prompt shown", output);
		Assert.Contains("url opened: " + ConsoliAds.Instance.RateUsURL(), output);
		Assert.False(Shown("RateUsPanel"));
		// RateUsLater needs a fresh Play, because the panel is already hidden after RateUsNow.
		Play("MainMenu RateUsLater");
		Assert.False(Shown("RateUsPanel"));
	}

	[Fact]
	public void RemoveAdsAndRestoreAreUnpaidSoAdsKeepShowing()
	{
		string output = Play("MainMenu RemoveAdsUp", "MainMenu Restore");
		Assert.Contains("purchase of product 0: not paid", output);
		Assert.Contains("restore: nothing was bought", output);
		// The purchases were not paid, so nothing was saved as bought, and a restart still shows
		// the banner.
		Assert.Contains("ads: banner shown", Run());
	}

	[Fact]
	public void ChoosingALevelStoresItAndLoadsTheGameplay()
	{
		// Only level 1 is unlocked by default, so clicking Level2 stays in scene 0 and its image
		// shows the lock.
		string output = Play("MainMenu Play", "click Level2");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("lock", Find("Level2/Image").GetComponent<Image>().sprite.name);
		output = Run("MainMenu Play", "click Level1");
		Assert.Equal(1, Preferences.Instance.Level);
		Assert.Contains("shown: Loading", output);
		Assert.True(output.IndexOf("analytics: Complete Level Selection") < output.IndexOf("scene loaded: 1"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeOnTheLevelSelectionQuits()
	{
		// On the main menu Escape only opens the dialog; on the level selection the same key
		// quits.
		Assert.DoesNotContain("quit", Play("key Escape"));
		Assert.Contains("quit", Play("MainMenu Play", "key Escape"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(9)]
	public void LevelUnlockOpensThatManyButtons(int unlocked)
	{
		// 0 and 9 are the two ends: no level open, or all of them open.
		Play("set Preferences LevelUnlock " + unlocked, "MainMenu Play");
		for (int i = 1; i <= 9; i++)
		{
			Assert.Equal(i <= unlocked, Find("Level" + i).GetComponent<Button>().enabled);
			// An unlocked button has no sprite, so ?.name yields null instead of throwing.
			Assert.Equal(i <= unlocked ? null : "lock", Find("Level" + i + "/Image").GetComponent<Image>().sprite?.name);
		}
	}

	[Fact]
	public void LevelButtonScalesWhileTheCenterMeetsIt()
	{
		string output = Play("MainMenu Play", "Level3 OnTriggerEnter center", "Level3 OnTriggerExit center");
		Assert.True(output.IndexOf("animator: Level3 plays scaleup") < output.IndexOf("animator: Level3 plays scaledown"));
	}
}
