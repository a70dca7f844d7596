// Drives the built player as its own process, the way a player types, with its configuration
// folder at a fresh temporary folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

sealed class Game : IDisposable {
	public const string Menu = "wait 4";
	public const string Duel = "wait 4\nclick play\nwait 1\ntap 100 300\ntap 1000 300\nwait 4";

	readonly string config = Directory.CreateTempSubdirectory().FullName;
	readonly Process process;

	/// <summary>Saved progress, an object or a file's text, is written first, as the game would have.</summary>
	public Game (object saved = null) {
		if (saved != null) {
			Directory.CreateDirectory(Path.GetDirectoryName(SavePath));
			File.WriteAllText(SavePath, saved as string ?? JsonSerializer.Serialize(saved));
		}
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll")) {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
		};
		start.Environment["XDG_CONFIG_HOME"] = config;
		process = Process.Start(start);
		process.BeginErrorReadLine();
	}

	string SavePath {
		get { return Path.Combine(config, "tap-duel", "playerInfo.dat"); }
	}

	public string SavedText {
		get { return File.ReadAllText(SavePath); }
	}

	public JsonElement Saved {
		get { return JsonDocument.Parse(SavedText).RootElement; }
	}

	public Game Type (string commands) {
		process.StandardInput.Write(commands + "\n");
		return this;
	}

	/// <summary>The screen that show prints; an unknown command after it marks its end.</summary>
	public Screen Show () {
		Type("show\n#");
		Screen screen = new Screen();
		for (string line; (line = process.StandardOutput.ReadLine()) != null && line != "unknown command: #"; )
			screen.Add(line);
		return screen;
	}

	/// <summary>Ends the input and returns what the player printed until it stopped.</summary>
	public string End () {
		process.StandardInput.Close();
		string rest = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return rest;
	}

	public void Dispose () {
		if (!process.HasExited)
			process.Kill();
		Directory.Delete(config, true);
	}
}

sealed class Screen {
	public string scene;
	public readonly Dictionary<string, string> shown = new Dictionary<string, string>();
	public readonly List<string> lines = new List<string>();

	public void Add (string line) {
		lines.Add(line);
		if (line.StartsWith("scene "))
			scene = line.Substring(6);
		else if (line.Contains(": "))
			shown[line.Substring(0, line.IndexOf(": "))] = line.Substring(line.IndexOf(": ") + 2);
	}

	/// <summary>What the named object shows, or null when it is not on screen.</summary>
	public string this[string name] {
		get { return shown.TryGetValue(name, out string s) ? s : null; }
	}

	/// <summary>The x and y the named object stands at.</summary>
	public (float x, float y) At (string name) {
		string at = this[name];
		string[] xy = at.Substring(4, at.IndexOf(')') - 4).Split(", ");
		return (float.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture));
	}
}
