// The engine host's part: registers the scenes, loads scene 0, then runs typed commands, one a line,
// until input ends or the game quits. The commands are in the README.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Commands {
	public static void Main() {
		Boot();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Execute(line);
	}

	public static void Boot() {
		Scenes.Register();
		Host.Reset();
		Application.LoadLevel(0);
	}

	public static void Execute(string line) {
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
			case "tap": Tap(arg); break;
			case "hold": case "release": Press(arg, words[0] == "hold"); break;
			case "key":
				if (arg != "escape") {
					Console.WriteLine("key: only escape");
					return;
				}
				Host.PressKey(KeyCode.Escape);
				Host.Frame();
				break;
			case "wait": Host.Run(Number(arg)); break;
			case "move": case "turn": Drive(words[0], arg); break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// A finger tap through the event system: an interactable Button fires, an interactable Toggle flips.
	static void Tap(string name) {
		GameObject g = GameObject.Find(name);
		string why = null;
		if (g == null) why = "no active object " + name;
		else if (!Visible(g.transform)) why = name + " is hidden";
		else if (g.GetComponent<Button>() is Button button) {
			if (button.interactable) button.onClick.Invoke();
			else why = name + " is not interactable";
		} else if (g.GetComponent<Toggle>() is Toggle toggle) {
			if (toggle.interactable) toggle.isOn = !toggle.isOn;
			else why = name + " is locked";
		} else why = name + " is neither a button nor a toggle";
		if (why != null) Console.WriteLine("tap: " + why);
		else Host.Frame();
	}

	static void Press(string name, bool down) {
		Pedal pedal = GameObject.Find(name)?.GetComponent<Pedal>();
		if (pedal == null) {
			Console.WriteLine("no pedal " + name);
			return;
		}
		(down ? pedal.down : pedal.up)();
		Host.Frame();
	}

	/// Stands in for the physics that isn't rebuilt: shifts or turns the car's body with its wheels and head.
	static void Drive(string command, string arg) {
		Transform body = GameObject.FindGameObjectWithTag("Instantiator")?.GetComponent<Instantiator>().GetCarTransform();
		if (body == null) {
			Console.WriteLine(command + ": no car here");
			return;
		}
		string[] values = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (command == "move") body.position = body.position + new Vector3(Number(values[0]), Number(values[1]));
		else body.rotation = Quaternion.Euler(0f, 0f, body.rotation.eulerAngles.z + Number(values[0]));
		Host.Frame();
	}

	static bool Visible(Transform t) {
		for (; t != null; t = t.parent) {
			if (t.localScale.x == 0f || t.localScale.y == 0f) return false;
		}
		return true;
	}

	/// The screen as text: visible texts, image fills, toggles and buttons, and playing sounds.
	static void Show() {
		foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>()) {
			bool seen = Visible(c.transform);
			string state = null;
			if (c is Text text && seen) state = text.text.Trim().Replace("\n", " | ");
			else if (c is Image image && seen && image.enabled) state = "fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
			else if (c is Toggle toggle && seen) state = (toggle.isOn ? "on" : "off") + (toggle.interactable ? "" : ", locked");
			else if (c is Button button && seen) state = button.interactable ? "enabled" : "disabled";
			else if (c is AudioSource source && source.isPlaying) state = "playing " + source.clip.name + (source.mute ? ", muted" : "");
			if (state != null) Console.WriteLine(c.name + ": " + state);
		}
	}
}
