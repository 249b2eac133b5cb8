/*
 * Drives the level-selection screen. On start it locks every button whose index is at or beyond
 * the saved unlock count. Each public level handler passes its zero-based index to one loader,
 * which stores the level and loads the next scene in build order.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public Sprite lockSprite;
	public GameObject loading;
	public List<Button> selectionButtons = new List<Button>();
	
	void Start ()
	{
        loading.SetActive(false);
        for (int i=0; i<selectionButtons.Count; i++)
		{
			// The index is zero-based, so with LevelUnlock at 3 the first three buttons stay
			// enabled and the fourth onward get the lock sprite.
			if(i < Preferences.Instance.LevelUnlock)
				selectionButtons[i].enabled = true;
			else
			{
				selectionButtons[i].enabled = false;
				selectionButtons [i].gameObject.transform.Find ("Image").GetComponent<Image> ().sprite = lockSprite;
			}
		}
	}
	
	void LateUpdate ()
	{
		if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}
	
	void BackMainMenu()
	{
		Application.LoadLevel("Environment Selection");
		StartDialog ();
	}
	
	public void level1a()
	{
		LoadLoading(0);
    }
	public void level2a()
	{
		LoadLoading(1);
    }
	public void level3a()
	{
		LoadLoading(2);
    }
	public void level4a()
	{
		LoadLoading(3);
	}
	public void level5a()
	{
		LoadLoading(4);
	}
	public void level6a()
	{
		LoadLoading(5);
	}
	public void level7a()
	{
		LoadLoading(6);
	}
	public void level8a()
	{
		LoadLoading(7);
	}
	public void level9a()
	{
		LoadLoading(8);
	}
	void LoadLoading(int levelNo)
	{
		loading.SetActive (true);
		// The stored level is one-based; level4a passes 3, so Level becomes 4.
		Preferences.Instance.Level = levelNo + 1;
		// Closes the "Level Selection" progression event that MainMenuUI.Play starts.
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd("Level Selection");
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public static void StartDialog ()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedLarge);
	    Handheld.StartActivityIndicator ();
	}

}
