/*
 * Base harness for the test classes: each test relaunches the game with a wiped save and captured
 * console, and tests run one at a time because they share static engine state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new process would, then plays it through the example's commands.
/// </summary>
public abstract class Play {
	readonly StringWriter output = new StringWriter();

	protected Play() => Launch(false);

	protected string Output => output.ToString();
	protected static string Scene => SceneManager.GetActiveScene().name;

	/// <summary>
	/// Clears the save, static game flags and the ad interstitial so nothing carries over from an
	/// earlier test, boots, then advances one frame before any command runs; FirstTime 0 marks a
	/// first launch.
	/// </summary>
	protected void Launch(bool firstTime) {
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("FirstTime", firstTime ? 0 : 1);
		InGameUI.isGameStart = false;
		ShowAds.Instance.interstitial = null;
		Scenes.Boot();
		Engine.Frame();
	}

	protected static void Do(params string[] commands) {
		foreach (string command in commands) Commands.Run(command);
	}

	/// <summary>
	/// Finds the first object in Engine.objects with exactly this name, or null when none matches.
	/// </summary>
	protected static GameObject Get(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	protected static T Get<T>(string name) => Get(name).GetComponent<T>();

	protected static void ToLevels() => Do("click Menu Play", "wait 0.1", "click Garage Select", "wait 0.1");

	protected static void StartLevel(int level) {
		ToLevels();
		Do("click LevelSelection OpenLevel " + level, "wait 1.1", "click GameUI StartOk");
	}
}
