using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Drives the game through example/'s scenes and commands, as a player would.
static class Game {
	public static readonly string[] ToRace = { "tap Start", "tap MEGABOY", "tap Next", "tap Next", "tap MEGACITY", "tap Play" };
	static readonly string[] markers = { "Start", "AddCoins", "Play", "ENGINE", "Gas" }, screens = { "Title", "Vehicles", "Stages", "Upgrades", "Race" };

	public static GameController Controller { get { return GameController.getInstance(); } }

	/// Starts afresh, as `dotnet run --project example` does, then runs the commands; returns what they printed.
	public static string Boot(params string[] lines) { return Capture(() => { Commands.Boot(); Array.ForEach(lines, Commands.Execute); }); }

	public static string Run(params string[] lines) { return Capture(() => Array.ForEach(lines, Commands.Execute)); }

	static string Capture(Action action) {
		var output = new StringWriter();
		TextWriter old = Console.Out;
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(old); }
		return output.ToString();
	}

	/// What `show` prints for NAME, or null when it isn't on screen.
	public static string Shown(string name) {
		return Run("show").Split('\n').Select(l => l.TrimEnd('\r')).LastOrDefault(l => l.StartsWith(name + ": "))?.Substring(name.Length + 2);
	}

	public static string Screen() { return screens[Array.FindIndex(markers, m => GameObject.Find(m) != null)]; }

	/// Hides the screen object NAME and shows it again.
	public static void HideAndShow(string name) {
		GameObject g = GameObject.Find(name);
		g.SetActive(false);
		g.SetActive(true);
	}

	/// The car's body (child 0 of the clone).
	public static Transform Body() { return GameObject.FindGameObjectWithTag("Instantiator").GetComponent<Instantiator>().GetCarTransform(); }

	public static WheelJoint2D[] Joints() { return Body().GetComponentsInChildren<WheelJoint2D>(); }

	public static T Field<T>(object target, string name) {
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	/// Straight into a race with the car and one upgrade level saved.
	public static void Race(GameController.Cars car, string levelKey, int level) {
		Boot();
		Controller.setCar(car);
		Controller.setStage(GameController.Stages.MEGACITY);
		PlayerPrefs.SetInt(levelKey, level);
		Capture(() => Application.LoadLevel(4));
	}
}
