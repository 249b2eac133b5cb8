/*
 * Pauses the game behind a start screen on load, and start() hides that screen and lets time run
 * again.
 */
using UnityEngine;

public class GameStart : MonoBehaviour 
{
	public GameObject plane;
	public GameObject screen;

	// Use this for initialization
    void Start()
    {
        screen.SetActive(true);
        Time.timeScale = 0;
    }

    public void start()
    {
        screen.SetActive(false);
        Time.timeScale = 1;
    }
}
