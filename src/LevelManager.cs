/*
 * Sets up the scene for the level stored in Preferences. Awake turns on that level's object,
 * storyboard and camera and pauses time. Start then places the truck for some levels and logs a
 * start event. closeObjective and showStory hide or show the storyboard while resuming or pausing
 * time.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class LevelManager : MonoBehaviour 
{
    
    public GameObject[] storyBoard;
	public GameObject[] Camera;
	public Transform[] playerSpown;
	public Transform player;

	public GameObject carcamera;

    public GameObject truck;
    public GameObject snow;
    public GameObject buttons;

    public GameObject planecontrols;
    public GameObject plane;
    public GameObject sponer;
	
	public List<GameObject> Levels = new List<GameObject>();

    void Start()
	{
        if (Preferences.Instance.Level==3)
        {
            // For levels 3, 6 and 9 the truck is moved to a fixed spot and hidden, while the snow
            // object is shown.
            truck.gameObject.transform.localPosition = new Vector3(590, 223, -280);
            truck.gameObject.transform.eulerAngles = new Vector3(0f,0f,0f);
            truck.SetActive(false);
            snow.SetActive(true);
        }
        if (Preferences.Instance.Level == 6)
        {
            truck.gameObject.transform.localPosition = new Vector3(667.29f, 222.77f, -334.8f);
            truck.gameObject.transform.eulerAngles = new Vector3(0f, 180f, 0f);
            truck.SetActive(false);
            snow.SetActive(true);
        }
        if (Preferences.Instance.Level == 9)
        {
            truck.gameObject.transform.localPosition = new Vector3(284, 223, -263);
            truck.gameObject.transform.eulerAngles = new Vector3(0f, 180f, 0f);
            truck.SetActive(false);
            snow.SetActive(true);
        }


        GA_TestLogEvents.Instance.GameAnalyticeEventStart("Level " + Preferences.Instance.Level + " Start");
	}

	void Awake()
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
       
		// Level is 1-based, so level 3 uses index 2 in Levels, storyBoard and Camera alike.
		if (Preferences.Instance.Level <= Levels.Count)
		{			
            Levels[Preferences.Instance.Level - 1].gameObject.SetActive(true);
            storyBoard[Preferences.Instance.Level-1].SetActive(true);
            Camera[Preferences.Instance.Level - 1].SetActive(true);
            Time.timeScale = 0;
		}
		else 
		{            
			// A level past the list's end falls back to the last level object, with no storyboard
			// shown and time left running.
			Levels[Levels.Count-1].gameObject.SetActive (true);
		}
	}

    public void closeObjective()
    {
        StopAllCoroutines();
        storyBoard[Preferences.Instance.Level - 1].SetActive(false);
        Camera[Preferences.Instance.Level - 1].SetActive(false);
        Time.timeScale = 1;
    }

    public void showStory()
    {
        storyBoard[Preferences.Instance.Level - 1].SetActive(true);
        Camera[Preferences.Instance.Level - 1].SetActive(true);
        Time.timeScale = 0;
    }
}
