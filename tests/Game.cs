using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the program as the example does: scene 0 first, then each command as typed.
/// </summary>
static class Game
{
	/// <summary>
	/// Starts with no saved preferences and returns what was printed.
	/// </summary>
	public static string Play(params string[] commands)
	{
		PlayerPrefs.DeleteAll();
		Preferences.Instance.Reset();
		GameManager.Instance.DoorDown = GameManager.Instance.Truck_Door = GameManager.Instance.Truck_Trailer = false;
		return Run(commands);
	}

	/// <summary>
	/// Starts again, keeping what was saved.
	/// </summary>
	public static string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Scenes.Start();
		foreach (string command in commands)
			Commands.Run(command);
		return output.ToString();
	}

	/// <summary>
	/// Opens level n from the menu with n levels unlocked, past its story board and start screen.
	/// </summary>
	public static string Level(int n, params string[] commands)
	{
		string[] start = { "set Preferences LevelUnlock " + n, "MainMenu Play", "click Level" + n, "LevelManager closeObjective", "GameStart start" };
		return Play(start.Concat(commands).ToArray());
	}

	public static GameObject Find(string name)
	{
		return Scenes.Find(name);
	}

	public static bool Shown(string name)
	{
		return Find(name).activeSelf;
	}

	public static void Near(float expected, float actual)
	{
		Assert.InRange(actual, expected - 0.5f, expected + 0.5f);
	}
}
