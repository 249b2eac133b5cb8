/*
 * Reads console lines and runs each as one command against the objects Scenes builds. Main opens
 * the menu scene, then feeds lines to Run until input ends or Engine.quit is set. Run drops
 * anything after '#', splits the rest into words and passes them to Do; any exception is printed
 * and play goes on. Do either advances frames (wait) or performs one action (a key, a button tap,
 * a message or a contact sent to a named object) and then runs one frame. Set and inspect read or
 * write public fields and properties by reflection and run no frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the typed commands into taps, key presses and physics contacts; each of those is followed
/// by one frame. See README.md for the commands.
/// </summary>
public static class Commands
{
	public static void Main()
	{
		Scenes.Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		// A null separator array splits on any whitespace, so "click Level3 # try" gives click and
		// Level3, and a line that holds only a comment gives no words and is skipped.
		string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// A missing word (an index error), an unparsable number or key, or an unknown name all end
		// up here and are printed, so one bad line never stops the loop.
		try
		{
			Do(words);
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot do '" + string.Join(" ", words) + "': " + e.Message);
		}
	}

	static void Do(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				// Each second is 60 frames, rounded: 0.5 gives 30 frames, 0.01 gives 1, and 0 or a
				// negative gives none. The invariant culture makes "0.5" parse the same on every
				// machine.
				for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0; i--)
					Engine.Frame();
				// lastLabel keeps whatever OnGUI last drew, so this can repeat a label from an
				// earlier wait.
				if (GUI.lastLabel != null)
					Console.WriteLine("label: " + GUI.lastLabel);
				return;
			case "key":
				// The key is held only for the frame run after the switch, which clears it at its
				// end.
				Engine.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "set":
				Set(words[1], words[2], words[3]);
				return;
			case "inspect":
				Inspect(words[1]);
				return;
			case "click":
				Button button = Need(words[1]).GetComponent<Button>();
				// A disabled button ignores the tap, but the frame still runs.
				if (button.enabled)
					button.onClick();
				break;
			default:
				// Any other first word names an object, and the second word is the message to send
				// it.
				GameObject obj = Need(words[0]);
				if (words[1] == "OnTriggerEnter" || words[1] == "OnTriggerExit" || words[1] == "OnCollisionEnter")
				{
					GameObject other = Need(words[2]);
					Collider collider = other.GetComponent<Collider>();
					// A contact needs both objects active and both carrying a Collider. Otherwise
					// nothing is sent and no frame runs.
					if (collider == null || obj.GetComponent<Collider>() == null || !obj.activeInHierarchy || !other.activeInHierarchy)
					{
						Console.WriteLine(obj.name + " and " + other.name + " cannot meet: one is hidden or has no collider");
						return;
					}
					// OnCollisionEnter gets a Collision that wraps the other object; the trigger
					// messages get the other object's Collider.
					obj.SendMessage(words[1], words[1] == "OnCollisionEnter" ? new Collision(other) : collider);
				}
				else
					obj.SendMessage(words[1], words.Length > 2 ? words[2] : null);
				break;
		}
		Engine.Frame();
	}

	static GameObject Need(string name)
	{
		// An unknown name becomes an exception, which Run prints.
		return Scenes.Find(name) ?? throw new ArgumentException("no object or command named " + name);
	}

	/// <summary>
	/// The components of the object so named, or else the Instance of the class so named.
	/// </summary>
	static IEnumerable<object> Targets(string name)
	{
		GameObject obj = Scenes.Find(name);
		if (obj != null)
			return obj.GetComponents<Component>();
		// The fallback is a type in the game's assembly (the one declaring Preferences) with a
		// static Instance property, such as GameManager. A name that matches neither throws.
		object instance = typeof(Preferences).Assembly.GetType(name)?.GetProperty("Instance")?.GetValue(null);
		return instance == null ? throw new ArgumentException("no object or class named " + name) : new[] { instance };
	}

	static void Set(string name, string member, string value)
	{
		// Only the first target with a public field or property of that name is written, so on an
		// object the earliest matching component wins. For example, "2.5" is converted to 2.5f for
		// a float member.
		foreach (object target in Targets(name))
		{
			FieldInfo field = target.GetType().GetField(member);
			PropertyInfo property = target.GetType().GetProperty(member);
			Type type = field?.FieldType ?? property?.PropertyType;
			if (type == null)
				continue;
			object converted = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			if (field != null)
				field.SetValue(target, converted);
			else
				property.SetValue(target, converted);
			return;
		}
		throw new ArgumentException(name + " has no " + member);
	}

	static void Inspect(string name)
	{
		GameObject obj = Scenes.Find(name);
		if (obj != null)
			Console.WriteLine(name + ": " + (obj.activeInHierarchy ? "shown" : "hidden") + ", tag " + obj.tag + ", position " + obj.transform.position + ", angles " + obj.transform.eulerAngles);
		// Transform is skipped because position and angles are printed above. Members declared on
		// Component and UnityEngine.Object are left out, and so are indexed properties.
		foreach (object target in Targets(name).Where(t => !(t is Transform)))
		{
			IEnumerable<string> members = target.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
				.Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
				.Where(m => m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0)
				.Select(m => m.Name + "=" + Format(m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target)));
			Console.WriteLine("  " + target.GetType().Name + ": " + string.Join(", ", members));
		}
	}

	/// <summary>
	/// Components print as their object's name, other engine objects by name, collections as
	/// bracketed lists formatted item by item, floats with up to two decimals (1f as "1", 2.345f as
	/// "2.35") and null as "null".
	/// </summary>
	static string Format(object value)
	{
		if (value is Component component)
			return component.gameObject.name;
		if (value is UnityEngine.Object obj)
			return obj.name;
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		return value is float number ? number.ToString("0.##", CultureInfo.InvariantCulture) : value?.ToString() ?? "null";
	}
}
