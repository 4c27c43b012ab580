/*
 * Drives the built scene from standard input. Main builds the scene, runs one 1/30 s frame, then
 * echoes each non-empty line and hands its words to Run until "quit" or the end of input. Run
 * steps frames for wait and invokes a button's onClick for click, after checking the button is
 * active, enabled, interactable and not behind an overlay popup. It sends a message for send, and
 * for show prints either the active tree or one object's components and fields. A failing command
 * prints an error line and the loop goes on.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: builds the main scene, runs one frame, then reads commands from stdin.
/// wait S | click NAME | send NAME METHOD [ARG] | show [NAME] | quit
/// </summary>
public static class Program
{
	public static int Main()
	{
		MainScene.Build();
		Host.Frame(1f / 30);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splits on spaces and drops empty words, so "click   BookButton" gives two words.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			if (words[0] == "quit")
			{
				break;
			}
			Console.WriteLine("> " + line.Trim());
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				// A missing argument, such as "wait" with no number, ends up here as an index
				// error; the inner exception's message is preferred when there is one.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		return 0;
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				// Seconds become frames at 30 per second, rounded: "wait 1.5" runs 45 frames, and
				// "wait 0.01" runs none.
				int frames = (int)Math.Round(float.Parse(words[1]) * 30);
				// Frames at their real pace, so answers from outside (the publish check) arrive in time.
				for (int i = 0; i < frames; i++)
				{
					Host.Frame(1f / 30);
					System.Threading.Thread.Sleep(33);
				}
				break;
			case "click":
				// Find throws for an unknown or inactive name; an object with no Button gives null
				// here and is reported as not clickable.
				var button = Find(words[1]).GetComponent<Button>();
				if (button == null || !button.isActiveAndEnabled || !button.interactable)
				{
					Console.WriteLine(words[1] + " is not clickable");
					break;
				}
				string popup = Covering(button.transform);
				if (popup != null)
				{
					Console.WriteLine(words[1] + " is behind " + popup);
					break;
				}
				button.onClick.Invoke();
				Host.Frame(1f / 30);
				break;
			case "send":
				// The optional fourth word is passed as a string argument; with only three words
				// the argument is null.
				Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
				Host.Frame(1f / 30);
				break;
			case "show":
				if (words.Length > 1)
				{
					ShowComponents(Find(words[1]));
				}
				else
				{
					foreach (var root in Host.Roots())
					{
						ShowTree(root.transform, 0);
					}
				}
				break;
			default:
				Console.WriteLine("commands: wait S | click NAME | send NAME METHOD [ARG] | show [NAME] | quit");
				break;
		}
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so anything hidden, such as the template
	/// panels, is reported as missing.
	/// </summary>
	static GameObject Find(string name)
	{
		var go = GameObject.Find(name);
		if (go == null)
		{
			throw new ArgumentException("no active object " + name);
		}
		return go;
	}

	/// <summary>
	/// The open popup on top of the overlay, unless the button is inside it; null when none is open.
	/// </summary>
	static string Covering(Transform button)
	{
		// Checks the overlay's children from last to first, skipping inactive ones, so the last
		// active child counts as topmost and is the only one checked. The click is allowed when
		// the button is that popup or inside it; otherwise the popup's name is returned.
		Transform overlay = Find("Overlay").transform;
		for (int i = overlay.childCount - 1; i >= 0; i--)
		{
			Transform popup = overlay.GetChild(i);
			if (!popup.gameObject.activeSelf)
			{
				continue;
			}
			for (Transform t = button; t != null; t = t.parent)
			{
				if (t == popup)
				{
					return null;
				}
			}
			return popup.name;
		}
		return null;
	}

	static void ShowTree(Transform t, int depth)
	{
		// An inactive object and its whole subtree are left out.
		if (!t.gameObject.activeSelf)
		{
			return;
		}
		string line = new string(' ', depth * 2) + t.name;
		var text = t.GetComponent<Text>();
		if (text != null)
		{
			line += " \"" + text.text + "\"";
		}
		var button = t.GetComponent<Button>();
		if (button != null)
		{
			line += button.interactable ? " [button]" : " [button, not interactable]";
		}
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++)
		{
			ShowTree(t.GetChild(i), depth + 1);
		}
	}

	static void ShowComponents(GameObject go)
	{
		Console.WriteLine(go.name + " layer " + go.layer + " tag " + go.tag + " position " + Format(go.transform.position)
			+ " scale " + Format(go.transform.localScale));
		foreach (var c in go.GetComponents<Component>())
		{
			var b = c as Behaviour;
			Console.WriteLine("  " + c.GetType().Name + (b != null && !b.enabled ? " (disabled)" : ""));
			// Names the current layer-0 state by matching it against the listed state names, and
			// prints none when no listed name matches.
			if (c is Animator animator && animator.states.Count > 0)
			{
				var state = animator.states.Find(s => animator.GetCurrentAnimatorStateInfo(0).IsName(s.name));
				Console.WriteLine("    state = " + (state == null ? "none" : state.name));
			}
			// Walks up the type chain, printing each type's own fields and properties, and stops
			// at the first type in the UnityEngine namespace.
			for (var type = c.GetType(); type != null && type.Namespace != "UnityEngine"; type = type.BaseType)
			{
				var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				foreach (var f in type.GetFields(flags))
				{
					// Skips names containing '<', which belong to auto-property backing fields
					// that are already printed as properties.
					if (!f.Name.Contains("<"))
					{
						Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(c)));
					}
				}
				foreach (var p in type.GetProperties(flags))
				{
					if (p.CanRead && p.GetIndexParameters().Length == 0)
					{
						Console.WriteLine("    " + p.Name + " = " + Format(p.GetValue(c)));
					}
				}
			}
		}
	}

	/// <summary>
	/// Prints vectors, colours and materials by their values, motion states by name and strings
	/// quoted. Collections are printed element by element, Unity objects by name or as "null
	/// (destroyed)", and everything else through ToString.
	/// </summary>
	static string Format(object value)
	{
		if (value is Vector3 v)
		{
			return "(" + v.x + ", " + v.y + ", " + v.z + ")";
		}
		if (value is Color color)
		{
			return "rgba(" + color.r + ", " + color.g + ", " + color.b + ", " + color.a + ")";
		}
		if (value is Material m)
		{
			return "Material(_EMISSION " + (m.IsKeywordEnabled("_EMISSION") ? "on" : "off")
				+ ", _EmissionColor " + Format(m.GetColor("_EmissionColor")) + ")";
		}
		if (value is jp.co.Fentatro.CQHandG.Game.CharaBase.MotionState motion)
		{
			return motion.GetMotionName();
		}
		if (value is string || value == null)
		{
			return value == null ? "null" : "\"" + value + "\"";
		}
		// Unity objects are excluded here, so an enumerable one such as a Transform prints by name
		// rather than by its children.
		if (value is IEnumerable list && !(value is UnityEngine.Object))
		{
			var parts = new System.Collections.Generic.List<string>();
			foreach (var item in list)
			{
				parts.Add(Format(item));
			}
			return "[" + string.Join(", ", parts) + "]";
		}
		return value is UnityEngine.Object o ? (o == null ? "null (destroyed)" : o.name) : value.ToString();
	}
}
