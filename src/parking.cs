using UnityEngine;

/// <summary>
/// Sits on the level and shows its result once the parking and snow scripts set complete or
/// failed. Completing a level unlocks the next one in the level selection.
/// </summary>
public class parking : MonoBehaviour {

	public bool complete;
	public bool failed;
	public GameObject levelComplete;
	public GameObject levelFailed;

	void Update()
	{
		if(complete && !levelComplete.activeSelf)
		{
			levelComplete.SetActive(true);
			// LevelUnlock only grows, so replaying an earlier level keeps the later ones open.
			if(Preferences.Instance.LevelUnlock < Preferences.Instance.Level + 1)
			{
				Preferences.Instance.LevelUnlock = Preferences.Instance.Level + 1;
			}
		}
		if(failed && !levelFailed.activeSelf)
		{
			levelFailed.SetActive(true);
		}
	}
}
