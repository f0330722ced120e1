/*
 * Runs the game without a window: Main seeds a fresh world from the tick count and loads scene 0,
 * then hands each standard-input line to run. run turns a line into one of these: calls on Input,
 * a message sent straight to a scene object, a fixed run of Engine.step frames, or a text dump of
 * what is on screen. Game time moves only during wait and press.
 */
using System;
using System.Globalization;
using UnityEngine;

//The start: does the engine's part. Loads scene 0, reads commands from standard input, steps 60 frames a second
public static class Program {

	static void Main () {
		Scenes.start(0, Environment.TickCount);
		string line;
		while ((line = Console.ReadLine()) != null) {
			run(line);
		}
	}

	//One command line; a line it cannot read is printed with the reason
	public static void run (string line) {
		int hash = line.IndexOf('#');
		// Everything from # onward is dropped, so a line holding only a remark or spaces returns
		// with no message.
		string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		float number = 0;
		KeyCode key = KeyCode.E;
		string last = words[words.Length - 1];
		bool numbered = float.TryParse(last, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		// A key needs exactly two words, and its name is matched against KeyCode ignoring case, so
		// 'press space' works.
		bool keyed = words.Length == 2 && Enum.TryParse(last, true, out key);
		switch (words[0]) {
			case "wait":
				if (words.Length != 2 || !numbered) break;
				// Seconds become frames at 60 a second, so 'wait 0.5' gives 30 steps, and zero or
				// a negative value gives none.
				for (int i = (int)Math.Round(number * 60); i > 0; i--) {
					Engine.step();
				}
				return;
			case "press":
				if (!keyed) break;
				Input.press(key);
				// Two frames are needed because Input.advance shows the key down on the first and
				// moves it to up on the second.
				Engine.step();
				Engine.step();
				return;
			case "hold":
				if (!keyed) break;
				Input.hold(key);
				return;
			case "release":
				if (!keyed) break;
				Input.release(key);
				return;
			case "axis":
				if (words.Length < 3 || !numbered) break;
				// The axis name is every word between the command and the value, so 'axis Mouse X
				// 0.5' sets 'Mouse X' to 0.5.
				Input.setAxis(string.Join(" ", words, 1, words.Length - 2), number);
				return;
			case "click":
				if (words.Length < 3 || words.Length > 4 || (words.Length == 4 && !numbered)) break;
				GameObject target = GameObject.Find(words[1]);
				if (target == null) {
					Console.WriteLine("? " + line + ": no active object " + words[1]);
				}
				else if (words.Length == 4) {
					target.SendMessage(words[2], number);
				}
				else {
					target.SendMessage(words[2]);
				}
				return;
			case "screen":
				screen();
				return;
		}
		Console.WriteLine("? " + line + ": not understood (wait S, press K, hold K, release K, axis NAME V, click OBJECT METHOD [ARG], screen)");
	}

	//What the screen shows
	static void screen () {
		Console.WriteLine("== " + Application.loadedLevelName + " ==");
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) {
			if (label.text != "") {
				Console.WriteLine("  " + label.name + ": " + label.text.Replace("\n", " / "));
			}
		}
		foreach (UITexture picture in UnityEngine.Object.FindObjectsOfType<UITexture>()) {
			Color c = picture.color;
			string texture = picture.mainTexture == null ? "none" : picture.mainTexture.name;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}: [{1}] color {2:F2} {3:F2} {4:F2} alpha {5:F2}", picture.name, texture, c.r, c.g, c.b, c.a));
		}
		// These are the boxes OnGUI listed during the last step, and they stay until the next step
		// clears them.
		foreach (string box in GUILayout.boxes) {
			Console.WriteLine("  box: " + box);
		}
		Console.WriteLine("  cursor locked: " + (Screen.lockCursor ? "yes" : "no"));
	}
}
