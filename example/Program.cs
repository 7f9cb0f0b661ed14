// Console start: plays the host's part. It loads scene 0, steps the engine stand-in and reads
// one command a line from standard input (see README for the list).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Scene 0 is built before any input is read. The loop ends at end of input or once a command
	/// has asked to quit. The final Application.Quit broadcasts OnApplicationQuit on end of input
	/// too, and the QuitRequested check keeps it from running twice.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene(0);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Words are split on single spaces with empty entries dropped, so repeated spaces are
			// harmless. A blank line or a first word starting with "#" is skipped without being
			// echoed.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Engine.Print(">", line.Trim());
			// A failing command prints its message and the loop goes on with the next line. A
			// missing word gives an index error, and an unknown object gives the ArgumentException
			// from Find.
			try { Run(words); }
			catch (Exception e) { Engine.Print("error", e.Message); }
		}
		if (!Engine.QuitRequested) Application.Quit();
		PlayerPrefs.Save();
	}

	public static void Run(string[] w)
	{
		switch (w[0])
		{
			// The seconds are turned into whole frames by Engine.Run. For example, "wait 1" with
			// the 0.02 frame time steps 50 frames.
			case "wait": Engine.Run(Float(w[1])); break;
			case "click": case "touch": Engine.Click(Find(Rest(w))); break;
			// The object hit is printed by its name; when nothing is under the point the null
			// concatenates to an empty string.
			case "down": Print("pressed", "" + Engine.MouseDown(Float(w[1]), Float(w[2]))); break;
			case "drag": Engine.MouseDrag(Float(w[1]), Float(w[2])); break;
			case "up": Engine.MouseUp(Float(w[1]), Float(w[2])); break;
			case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
			case "send":
				// Only a fourth word is passed on, as a string; Engine.Call converts it to the
				// receiver's parameter type. Any words after it are dropped.
				if (w.Length > 3) Find(w[1]).SendMessage(w[2], w[3]); else Find(w[1]).SendMessage(w[2]);
				Engine.Step();
				break;
			case "pause": Engine.Pause(true); Engine.Step(); break;
			case "resume": Engine.Pause(false); Engine.Step(); break;
			case "open": Find(Rest(w)).SetActive(true); Engine.Step(); break;
			case "close": Find(Rest(w)).SetActive(false); Engine.Step(); break;
			case "show": Show(Find(Rest(w))); break;
			case "dialog":
				// The dress-up scene that opens the dialog is the host's: it names the category and the target.
				DressupDialogScene.itemPosition(Find(w[2]));
				GameManager.Instance.s_DialogObjectName = w[1];
				GameManager.Instance.b_IsDialogClicked = true;
				Engine.Step();
				break;
			case "call": Call(w); break;
			case "prefs": foreach (string p in PlayerPrefs.Lines()) Print("pref", p); break;
			case "quit": Application.Quit(); break;
			default: Print("error", "unknown command " + w[0]); break;
		}
	}

	/// <summary>call Type.Method [args] or call GameManager.Instance.Method [args]: the helpers no scene script calls.</summary>
	static void Call(string[] w)
	{
		// With two parts, the first names a type and the last a method. With three parts, the
		// middle one is a static property whose value becomes the call's target.
		string[] path = w[1].Split('.');
		Type type = typeof(GameManager).Assembly.GetType(path[0], true);
		object target = path.Length > 2 ? type.GetProperty(path[1]).GetValue(null) : null;
		// The overload is chosen by name and by a parameter count equal to the words after the
		// path. First throws if none matches.
		MethodInfo method = type.GetMethods().First(m => m.Name == path[path.Length - 1] && m.GetParameters().Length == w.Length - 2);
		if (target == null && !method.IsStatic) target = Activator.CreateInstance(type);
		// A GameObject parameter takes the object found by that name. Any other parameter is
		// converted from its word with the invariant culture, so "0.5" parses the same in every
		// locale.
		object[] args = method.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject) ? (object)Find(w[i + 2]) : Convert.ChangeType(w[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		object result = method.Invoke(target, args);
		if (method.ReturnType != typeof(void)) Print("result", "" + result);
		Engine.Step();
	}

	/// <summary>
	/// Builds one line from the transform, then appends a part for each known component the object
	/// carries.
	/// </summary>
	static void Show(GameObject go)
	{
		string text = go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position + " scale " + go.transform.localScale + " tag " + go.tag;
		if (go.GetComponent<TextMesh>() != null) text += " text '" + go.GetComponent<TextMesh>().text + "'";
		if (go.GetComponent<tk2dSlicedSprite>() != null) text += " dimensions " + go.GetComponent<tk2dSlicedSprite>().dimensions;
		if (go.GetComponent<Image>() != null) text += " fill " + go.GetComponent<Image>().fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
		if (go.GetComponent<SpriteRenderer>() != null) text += " sprite " + go.GetComponent<SpriteRenderer>().sprite + (go.GetComponent<SpriteRenderer>().enabled ? "" : " (hidden)");
		if (go.GetComponent<tk2dSprite>() != null) text += " tk2d " + go.GetComponent<tk2dSprite>().CurrentSprite?.name + " " + go.GetComponent<tk2dSprite>().color;
		if (go.GetComponent<tk2dButton>() != null) text += go.GetComponent<tk2dButton>().enabled ? " button on" : " button off";
		if (go.GetComponent<Rigidbody2D>() != null) text += " velocity " + go.GetComponent<Rigidbody2D>().velocity;
		Print("show", text);
	}

	static GameObject Find(string name)
	{
		// Active objects are searched first. Then any object still in the scene is searched,
		// inactive ones included, where the last built wins.
		return GameObject.Find(name) ?? Engine.FindAny(name) ?? throw new ArgumentException("no object " + name);
	}

	/// <summary>An object name may hold spaces, as the dress-up items do: "envelop (1)".</summary>
	static string Rest(string[] w) { return string.Join(" ", w.Skip(1)); }

	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Print(string kind, string text) { Engine.Print(kind, text); }
}
