// The start's commands, one a line (from standard input or a test): wait S, click NAME, key NAME,
// axis NAME VALUE, trigger A B, show, prefs, quit. They stand in for the player's hands and for the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Commands
{
	/// <summary>One frame: 1/30 s.</summary>
	public const float FrameTime = 1f / 30f;

	/// <summary>True after `quit` or once the game called Application.Quit.</summary>
	public static bool Quit
	{
		get { return quit || Application.HasQuit; }
	}

	static bool quit;

	public static void Reset()
	{
		quit = false;
	}

	/// <summary>Runs one command line and returns its output ("" when it has none).</summary>
	public static string Run(string line)
	{
		List<string> words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).ToList();
		if (words.Count == 0)
			return string.Empty;
		string cmd = words[0];
		string rest = words.Count > 1 ? string.Join(" ", words.Skip(1)) : string.Empty;
		string output;
		try
		{
			switch (cmd)
			{
				case "wait":
					return Wait(float.Parse(rest, CultureInfo.InvariantCulture));
				case "quit":
					quit = true;
					return string.Empty;
				case "click":
					output = Click(rest);
					break;
				case "key":
					output = Key(rest);
					break;
				case "axis":
					output = Axis(words);
					break;
				case "trigger":
					output = TriggerCmd(words);
					break;
				case "type":
					output = Type(words);
					break;
				case "show":
					output = Show();
					break;
				case "prefs":
					output = Prefs();
					break;
				default:
					return "unknown command: " + cmd;
			}
		}
		catch (Exception e)
		{
			return "error: " + e.Message;
		}
		return Join(output, Step(1));
	}

	static string Join(string a, string b)
	{
		if (string.IsNullOrEmpty(a))
			return b;
		if (string.IsNullOrEmpty(b))
			return a;
		return a + "\n" + b;
	}

	/// <summary>Steps frames of 1/30 s until done or the game quits; reports a frame that threw.</summary>
	public static string Step(int frames)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < frames && !Quit; i++)
		{
			try
			{
				World.Step(FrameTime);
			}
			catch (Exception e)
			{
				sb.AppendLine("error in frame: " + e);
			}
		}
		if (Application.HasQuit)
			sb.AppendLine("the game quit");
		return sb.ToString().TrimEnd();
	}

	static string Wait(float seconds)
	{
		return Step((int)Math.Round(seconds / FrameTime));
	}

	static string Click(string name)
	{
		GameObject go = World.Find(name);
		if (go == null)
			return "not found: " + name;
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled)
			return "disabled: " + name;
		go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		return string.Empty;
	}

	static string Key(string name)
	{
		KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		if (key == KeyCode.Mouse0)
			Input.SetMouse(Input.mousePosition, true, false); // a tap: the left button goes down
		else
			Input.SetKeyDown(key);
		return string.Empty;
	}

	/// <summary>axis NAME VALUE sets an input axis (the game reads one only in the editor); axis tilt VALUE tilts the device sideways
	/// (accelerometer x); axis touch VALUE holds a finger on the left (VALUE &lt; 0) or right (&gt; 0) half of the screen, 0 lifts it.</summary>
	static string Axis(List<string> words)
	{
		if (words.Count < 3)
			return "usage: axis NAME VALUE";
		float value = float.Parse(words[2], CultureInfo.InvariantCulture);
		if (words[1] == "tilt")
			Input.SetAcceleration(new Vector3(value, 0f, 0f));
		else if (words[1] == "touch")
			Input.SetTouches(value == 0f ? new Touch[0] : new Touch[] { new Touch { position = new Vector2(value < 0f ? Screen.width / 4f : Screen.width * 3 / 4f, Screen.height / 2f), phase = TouchPhase.Stationary } });
		else
			Input.SetAxis(words[1], value);
		return string.Empty;
	}

	/// <summary>type NAME TEXT: the player types TEXT into the input whose label is the active object NAME (NGUI's UIInput sets that label).</summary>
	static string Type(List<string> words)
	{
		GameObject go = words.Count < 2 ? null : World.Find(words[1]);
		if (go == null || go.GetComponent<UILabel>() == null)
			return "no label: " + (words.Count < 2 ? "" : words[1]);
		go.GetComponent<UILabel>().text = string.Join(" ", words.Skip(2));
		return string.Empty;
	}

	static string TriggerCmd(List<string> words)
	{
		if (words.Count < 3)
			return "usage: trigger A B";
		GameObject a = World.Find(words[1]);
		GameObject b = World.Find(words[2]);
		if (a == null)
			return "not found: " + words[1];
		if (b == null)
			return "not found: " + words[2];
		World.Trigger(a, b);
		return string.Empty;
	}

	/// <summary>The renderer's stand-in: scene, open pages, every active label's text, every active button's name.</summary>
	static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene: " + Application.loadedLevelName);
		List<string> pages = new List<string>();
		foreach (Transform child in Boot.HeadPanel.transform)
		{
			if (child.gameObject.activeSelf)
				pages.Add(child.name);
		}
		sb.AppendLine("pages: " + string.Join(", ", pages));
		List<string> buttons = new List<string>();
		foreach (GameObject root in World.Roots)
			Walk(root, sb, buttons);
		sb.Append("buttons: " + string.Join(", ", buttons));
		return sb.ToString();
	}

	static void Walk(GameObject go, StringBuilder labels, List<string> buttons)
	{
		if (!go.activeInHierarchy)
			return;
		UILabel label = go.GetComponent<UILabel>();
		if (label != null)
			labels.AppendLine("label " + go.name + ": " + label.text);
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (go.GetComponent<UIButton>() != null || (listener != null && listener.onClick != null))
			buttons.Add(go.name);
		foreach (Transform child in go.transform)
			Walk(child.gameObject, labels, buttons);
	}

	static string Prefs()
	{
		return string.Join("\n", PlayerPrefs.All.Select(kv => kv.Key + "=" + kv.Value));
	}
}
