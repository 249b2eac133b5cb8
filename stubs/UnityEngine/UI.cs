// Stand-in for the Unity engine's UI controls (UnityEngine.UI) and the scene namespace
// (UnityEngine.SceneManagement). Nothing is drawn; the example taps a Button through onClick.
using System;

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Button : MonoBehaviour
	{
		/// <summary>
		/// The handler the editor wires to the button.
		/// </summary>
		public Action onClick;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// LevelManager names this namespace but calls nothing in it.
	/// </summary>
	public static class SceneManager { }
}
