// Test helper: starts the game through the start's own scene builders and reads what it prints.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	public static readonly List<string> Log = new List<string>();

	/// <summary>Scene 0 on a fresh (or the kept) PlayerPrefs file, then on to the home scene.</summary>
	public static void Home(bool firstLaunch = true)
	{
		Boot(firstLaunch);
		Engine.Run(5.2f);
	}

	public static void Boot(bool firstLaunch)
	{
		Log.Clear();
		Engine.Output = Log.Add;
		Engine.QuitRequested = false;
		if (firstLaunch) PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "pet-" + Guid.NewGuid() + ".txt");
		ProjectManager.isPee = ProjectManager.isEating = ProjectManager.isPlaying = ProjectManager.isPeeDemanding = false;
		AndroidNotificationManager.instance.Scheduled.Clear();
		UnityEngine.Random.InitState(1);
		Scenes.Register();
		Engine.LoadScene(0);
	}

	public static GameObject Find(string name) { return Engine.FindAny(name); }
	public static T Script<T>(string name) { return Find(name).GetComponent<T>(); }
	public static void Click(string name) { Engine.Click(Find(name)); }
	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	public static float Meter(string name) { return Find(name).GetComponent<tk2dSlicedSprite>().dimensions.y; }
	public static void SetMeter(string name, float value) { Find(name).GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(100, value); }
	public static int Coins { get { return PlayerPrefs.GetInt("coins"); } }
	public static bool Printed(string line) { return Log.Contains(line); }
	public static bool PrintedStart(string start) { return Log.Exists(l => l.StartsWith(start)); }

	/// <summary>Press, drag and release in screen pixels, starting on the object.</summary>
	public static void Drag(string name, float dx, float dy)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(Find(name).transform.position);
		Engine.MouseDown(p.x, p.y);
		Engine.MouseDrag(p.x + dx, p.y + dy);
		Engine.MouseUp(p.x + dx, p.y + dy);
	}
}
