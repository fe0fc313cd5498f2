/*
 * Runs the game as a console loop. Host's log lines go to the console, and the scene builders are
 * registered. Each input line is then read as a verb and an argument and handed to Host, to the
 * scene lookup or to ShowScreen.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads Story, then plays commands read one a line from standard input, printing each log line,
/// until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Host.Print = Console.WriteLine;
		Scenes.Register();
		Host.Load("Story");
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) {
			// The count of 2 keeps the rest of the line whole, so "click Play Now" gives the name
			// "Play Now"; a blank line yields "" and is ignored.
			string[] words = line.Trim().Split(' ', 2);
			string name = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0]) {
				case "click": Host.Click(name); break;
				case "tap": Host.Tap(name); break;
				case "key":
					// Enum.TryParse without ignoreCase is case-sensitive, so "Space" parses and
					// "space" does not.
					if (Enum.TryParse(name, out KeyCode key)) Host.Key(key);
					else Console.WriteLine("no key " + name);
					break;
				case "aim":
					GameObject target = GameObject.Find(name);
					if (target && Camera.main) Camera.main.transform.LookAt(target.transform);
					else Console.WriteLine("nothing to aim at named " + name);
					break;
				case "wait":
					// The invariant culture makes "0.5" parse the same under any locale.
					if (float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Host.Run(seconds);
					else Console.WriteLine("wait SECONDS");
					break;
				case "screen": ShowScreen(); break;
				case "": break;
				default: Console.WriteLine("commands: click NAME, tap NAME, key NAME, aim NAME, wait SECONDS, screen"); break;
			}
		}
	}

	/// <summary>
	/// Prints one line per enabled visual component of each object, so an object carrying both a
	/// Text and an Image appears twice.
	/// </summary>
	static void ShowScreen ()
	{
		Console.WriteLine("[" + Host.Scene + "]");
		foreach (GameObject g in Host.Objects) {
			var texture = g.GetComponent<GUITexture>();
			if (texture && texture.enabled && texture.texture) Console.WriteLine("  " + g.name + ": image " + texture.texture.name);
			var guiText = g.GetComponent<GUIText>();
			if (guiText && guiText.enabled) Console.WriteLine("  " + g.name + ": \"" + guiText.text + "\"");
			var text = g.GetComponent<Text>();
			if (text && text.enabled) Console.WriteLine("  " + g.name + ": \"" + text.text + "\"");
			var image = g.GetComponent<Image>();
			if (image && image.enabled) Console.WriteLine("  " + g.name + ": filled " + image.fillAmount.ToString("0.00"));
			var raw = g.GetComponent<RawImage>();
			if (raw && raw.enabled && raw.texture) Console.WriteLine("  " + g.name + ": image " + raw.texture.name);
		}
		foreach (GuiCall call in Host.Gui) Console.WriteLine("  GUI " + call);
	}
}
