/*
 * Turns text commands into simulated input for the scenes that Scenes builds. Main boots the
 * engine, runs one frame so the first scene exists, then hands each line to Run, which looks up
 * the named objects where a command has them, acts, and advances one frame. Input set by a command
 * lives in Engine and CnInputManager: touches are reset after that frame, Engine.Frame clears the
 * key, and axes keep their value until set again. A failing command prints its message and reading
 * goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads the menu, then reads the player's commands, one a line, until the input ends or
/// the game quits. Each command but wait and show runs one frame after it.
/// </summary>
public static class Commands {
	static readonly string[] prefs = { "FirstTime", "unlockLevel", "Level", "TotalEarning" };
	static readonly string[] bools = { "NoExit", "Exit", "Open", "Close", "MoveCam" };

	public static void Main() {
		Scenes.Boot();
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Run(string line) {
		// A missing argument throws IndexOutOfRangeException, which Main reports as an error.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0]) {
			case "wait":
				// wait advances its own frames, Round(seconds / 0.02) of them: wait 1 runs 50.
				Engine.Run(Number(w[1]));
				return;
			case "show":
				Show(w.Length > 1 ? Find(w[1]) : null);
				return;
			case "click":
				// Extra words become int arguments: click X M 2 5 calls a two-parameter M on X's
				// scripts with 2 and 5.
				if (!Engine.Send(Find(w[1]), w[2], w.Skip(3).Select(a => (object)int.Parse(a)).ToArray())) {
					throw new ArgumentException($"{w[1]} has no method {w[2]}");
				}
				break;
			case "key":
				Engine.key = Enum.Parse<KeyCode>(w[1]);
				break;
			case "slide":
				Find(w[1]).GetComponent<Slider>().value = Number(w[2]);
				break;
			case "move":
				Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
				break;
			case "hit":
				Engine.Send(Find(w[1]), "OnCollisionEnter", new Collision { gameObject = Find(w[2]) });
				break;
			case "trigger":
				Engine.Send(Find(w[1]), "OnTriggerEnter", Find(w[2]).GetComponent<Collider>());
				break;
			case "touch":
				Engine.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(w[1], true), position = new Vector2(Number(w[2]), Number(w[3])) } };
				break;
			case "axis":
				CnInputManager.SetAxis(w[1], Number(w[2]));
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
		}
		Engine.Frame();
		Engine.touches = new Touch[0];
	}

	static void Show(GameObject only) {
		if (only == null) {
			Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, truck paint {Scenes.truckPaint.color}");
			Console.WriteLine("PlayerPrefs " + string.Join(", ", prefs.Select(k => k + "=" + PlayerPrefs.GetInt(k))));
		}
		// Without a name, only objects active in the hierarchy are listed; a named object is shown
		// even when inactive.
		foreach (GameObject go in only != null ? new[] { only } : Engine.objects.Where(o => o.activeInHierarchy)) {
			Transform t = go.transform;
			string state = $"{go.name}{(go.activeInHierarchy ? "" : " (inactive)")} [{go.tag}] position {t.position} rotation {t.rotation} scale {t.localScale}";
			if (go.GetComponent<Text>() is Text text) state += $" text \"{text.text}\"";
			if (go.GetComponent<Slider>() is Slider slider) state += " value " + slider.value;
			if (go.GetComponent<Button>() is Button button) state += " interactable " + button.interactable;
			if (go.GetComponent<Canvas>() is Canvas canvas) state += " canvas enabled " + canvas.enabled;
			if (go.GetComponent<Image>() is Image image) state += " colour " + image.color;
			// Lists the names in bools whose value is true.
			if (go.GetComponent<Animator>() is Animator animator) state += " animator " + string.Join(" ", bools.Where(animator.GetBool));
			Console.WriteLine(state);
		}
	}

	static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

	/// <summary>
	/// Invariant culture, so 0.5 is read with a dot whatever the system locale.
	/// </summary>
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
