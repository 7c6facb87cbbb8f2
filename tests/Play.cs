// What every test shares: a saved-game file of its own, the host started at a level, the typed
// commands, and what the player gets (caption, level, saved stage, sounds, animations, screen).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly List<string> lines = new List<string>();
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected static readonly string[] WrongLines =
		{ "This doesn't work here.", "I don't think this is a good idea.", "I can't use this like that." };

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		PlayerLoop.output = lines.Add;
	}

	public void Dispose()
	{
		PlayerLoop.SetAxis("Horizontal", 0);
		PlayerLoop.SetAxis("Vertical", 0);
		File.Delete(prefs);
	}

	// Saves the stage (when given), starts at the menu, then loads the level (when given).
	protected void Start(int stage = -1, int level = 0, int width = 1280, int height = 720)
	{
		if (stage >= 0) File.WriteAllText(prefs, "SaveGame=" + stage + "\n");
		Game.Start(width, height);
		if (level > 0) PlayerLoop.Load(level);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Game.Run(command);
	}

	// Also finds inactive objects; destroyed ones are gone.
	protected static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(g => g.name == name);
	protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

	protected static string Caption
	{
		get { GUIText text = Get<GUIText>("Caption"); return text.enabled ? text.text : ""; }
	}

	protected static string Level => Application.loadedLevelName;
	protected static int Save => PlayerPrefs.GetInt("SaveGame");
	protected static string Box => PlayerLoop.gui.FirstOrDefault(g => g.StartsWith("box: "));

	protected bool Heard(string clip, string source = "Main Camera") => lines.Contains($"[sound] {clip} ({source})");
	protected bool Played(string thing, string clip) => lines.Contains($"[anim] {thing} plays {clip}");
	protected int Count(string line) => lines.Count(l => l == line);

	protected IEnumerable<string> Anims(string thing) =>
		lines.Where(l => l.StartsWith($"[anim] {thing} plays ")).Select(l => l.Substring(l.LastIndexOf(' ') + 1));

	// What the `screen` command prints: the rendering camera, texts, textures and the GUI.
	protected string Shown()
	{
		int from = lines.Count;
		Game.Run("screen");
		return string.Join("\n", lines.Skip(from));
	}

	protected void NoErrors() => Assert.DoesNotContain(lines, l => l.StartsWith("[error]"));
}
