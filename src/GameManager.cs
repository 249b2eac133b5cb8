using UnityEngine;

/// <summary>
/// Lazily created singleton holding what the truck and texture scripts share for the session.
/// Nothing is saved.
/// </summary>
public class GameManager
{
	private static GameManager _instance;

	public bool textureMove;
	public bool Truck_Trailer;
	public bool Truck_Door;
	public bool DoorDown;

	private GameManager()
	{
	}

	public static GameManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameManager();
			}

			return _instance;
		}
	}

	/// <summary>
	/// The level being played, as the level selection stored it.
	/// </summary>
	public int CurrentLevel
	{
		get { return Preferences.Instance.Level; }
	}
}
