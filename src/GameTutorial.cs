/*
 * Runs the level 1 tutorial as a chain of instruction objects in Inst. Each panel handler fires
 * only at its own step in count; it hides the current message, resumes time and starts
 * ShowNextMsg, which after a delay pauses again and shows the next message. nextMsg blocks a
 * second call while a delay is pending.
 */
using UnityEngine;
using System.Collections;

public class GameTutorial : MonoBehaviour {

    public GameObject[] Inst;
    public GameObject MsgPanel;
    /// <summary>
    /// Index of the next message to show, so the one on screen is Inst[count - 1].
    /// </summary>
    private int count;                              // messges count
    private bool nextMsg = true;                    // For check time you call next message once
    public GameObject p2;

    void Start()
    {
        if (Preferences.Instance.Level == 1)
        {
            // Shows Inst[0] and hides p2 until the tutorial ends.
            Inst[count].SetActive(true);
            count++;
            p2.SetActive(false);
        }
    }

    public void MainPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg && count == 1)
        {
            Debug.Log("Race Panel");
            // Time must run again here, because WaitForSeconds counts scaled time and would never
            // finish while timeScale is 0.
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(1));

        }
    }

    public void RacePanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg && count == 2)
        {
            Debug.Log("Race Panel");
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(5));

        }
    }

    public void BackPanel()
    {
        // Steps by count: MainPanel at 1, RacePanel at 2, LeftPanel at 3, RightPanel at 4,
        // BackPanel at 5.
        if (Preferences.Instance.Level == 1 && nextMsg && count == 5)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(3));
        }
    }

    public void LeftPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg && count == 3)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(5));

        }
    }

    public void RightPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg && count == 4)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(5));

        }
    }

    public void TimePanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg && count == 6)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            Debug.Log("Changed");
            nextMsg = false;
            StartCoroutine(ShowNextMsg(2));

        }
    }

    public void PausePanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg && count == 7)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(2));

        }
    }
    public void GoodLuckPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg && count == 8)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(2));

        }
    }

    IEnumerator ShowNextMsg(int t)
    {
        yield return new WaitForSeconds(t);
        // When count has reached 5, no new message is shown: p2 is turned on, time keeps running
        // and nextMsg stays false. For example, RightPanel at count 4 waits 5 s, shows Inst[4] and
        // sets count to 5.
        if (count != 5)
        {
            Time.timeScale = 0;
            Inst[count].SetActive(true);
            count++;
            nextMsg = true;
        }
        else if (count == 5)
        {
            p2.SetActive(true);
            print("level1 complete");
        }

    }

}
