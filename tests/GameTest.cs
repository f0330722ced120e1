using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test runs the start's scenes in a fresh world, with its own saved settings file
public abstract class GameTest : IDisposable {
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest () {
		Environment.SetEnvironmentVariable("PLAYER_PREFS", prefs);
	}

	public void Dispose () {
		File.Delete(prefs);
	}

	//The Main Game after its first frames; a calm boss does not attack
	protected static void game (bool calm = true, int seed = 1) {
		Scenes.start(1, seed);
		run("wait 0.1");
		Boss.boss.enabled = !calm;
	}

	//Runs the start's commands and returns what they print
	protected static string run (params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			foreach (string line in lines) {
				Program.run(line);
			}
		}
		finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static string screen () {
		return run("screen");
	}

	protected static T find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static int count<T> () where T : Component {
		return UnityEngine.Object.FindObjectsOfType<T>().Length;
	}

	protected static int state (GameObject go) {
		return go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash;
	}
}
