/*
 * Checks that a Preferences value is saved under its key, both in PlayerPrefs and in its file, and
 * that Reset restores the defaults.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PreferencesTests
{
	[Fact]
	public void SavedUnderItsKeyAndResetGivesTheDefaults()
	{
		Preferences.Instance.LevelUnlock = 4;
		Assert.Equal(4, PlayerPrefs.GetInt("levelUnlock", 0));
		Assert.Contains("levelUnlock=4", File.ReadAllText(PlayerPrefs.path));
		Preferences.Instance.Reset();
		Assert.Equal(1, Preferences.Instance.LevelUnlock);
		Assert.Equal(0, Preferences.Instance.RemoveAds);
		// Reset also deletes the key itself, because GetInt falls back to -1.
		Assert.Equal(-1, PlayerPrefs.GetInt("levelUnlock", -1));
	}
}
