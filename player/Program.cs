// The player: does the engine player's part for the game's scripts on the engine stand-in in
// stubs/UnityEngine. It loads the first scene, then reads commands, one a line, until quit, the
// end of input or Application.Quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

static class Program {

	static readonly List<GameObject> held = new List<GameObject>();

	static void Main () {
		Scenes.Register();
		Engine.Load("splashscreenchose");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1].Trim() : "";
			string[] point = argument.Split(' ');
			switch (words[0]) {
			case "quit":
				return;
			case "show":
				Show();
				break;
			case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				for (int frames = (int)Math.Round(seconds * 60); frames > 0 && !Engine.quit; frames--)
					Frame(false, Input.mousePosition);
				break;
			case "tap" when point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					&& float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y):
				Frame(true, new Vector3(x, y, 0));
				break;
			case "click":
			case "hold":
			case "release":
				GameObject target = GameObject.Find(argument);
				if (target == null) {
					Console.WriteLine("no " + argument + " on screen");
					break;
				}
				Button button = target.GetComponent<Button>();
				Action handlers = button == null ? null : words[0] == "click" ? button.onClick : words[0] == "hold" ? button.onPointerDown : button.onPointerUp;
				handlers?.Invoke();
				if (words[0] == "hold")
					held.Add(target);
				else if (words[0] == "release")
					held.Remove(target);
				Frame(words[0] != "release", ScreenPoint(target));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
		}
	}

	/// <summary>One frame; a tap begins in it when tap is set. Held objects keep their touches.</summary>
	static void Frame (bool tap, Vector3 position) {
		Input.touchCount = held.Count + (tap ? 1 : 0);
		Input.mouseDown = tap;
		Input.mousePosition = position;
		Engine.Frame();
	}

	/// <summary>The screen point of an object: the screen's centre plus its anchoredPosition, or its position.</summary>
	static Vector3 ScreenPoint (GameObject o) {
		Vector2 at = o.transform is RectTransform rect ? rect.anchoredPosition : o.transform.position;
		return new Vector3(Screen.width / 2f + at.x, Screen.height / 2f + at.y, 0);
	}

	/// <summary>The scene's name, then a line for each object active in hierarchy with what it shows.</summary>
	static void Show () {
		Console.WriteLine("scene " + Engine.scene);
		foreach (GameObject o in Engine.objects) {
			if (!o.activeInHierarchy)
				continue;
			List<string> shown = new List<string>();
			if (o.transform is RectTransform rect)
				shown.Add("at " + Pair(rect.anchoredPosition) + " size " + Pair(rect.sizeDelta));
			else
				shown.Add("at " + Pair(o.transform.position));
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.enabled && sprite.sprite != null)
				shown.Add("sprite " + sprite.sprite.name);
			Camera camera = o.GetComponent<Camera>();
			if (camera != null)
				shown.Add("camera " + Number(camera.orthographicSize) + " rotation " + Number(o.transform.rotation.eulerAngles.z));
			Animator animator = o.GetComponent<Animator>();
			if (animator != null)
				shown.Add("animator " + (animator.enabled ? "on" : "off") + (animator.GetBool("ending") ? " ending" : ""));
			AudioSource audio = o.GetComponent<AudioSource>();
			if (audio != null)
				shown.Add("audio " + (audio.enabled ? "on" : "off"));
			if (o.GetComponent<fadeToBlack>() != null && GUI.drawnAlpha != null)
				shown.Add("alpha " + Number(GUI.drawnAlpha.Value));
			Text text = o.GetComponent<Text>();
			if (text != null)
				shown.Add("text \"" + text.text.Replace("\n", "\\n") + "\"");
			Console.WriteLine(o.name + ": " + string.Join(", ", shown));
		}
	}

	static string Pair (Vector2 v) {
		return "(" + Number(v.x) + ", " + Number(v.y) + ")";
	}

	static string Number (float value) {
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
