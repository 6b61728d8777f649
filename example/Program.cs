// The host program: plays Unity's part. It builds each scene the game names, starts from "Splash", runs
// the frames and takes the typed commands of the README, one a line, until "quit" or the end of input.
// Settings: the save folder (first argument, default ./save), PARSE_USER (the signed-in Parse user),
// MOREGAMES_LIST_URL / MOREGAMES_IMAGE_URL (MoreGameAction's two addresses) and SCREEN (WxH, default 1280x800).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "save"));
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}

	/// <summary>Registers the scenes, sets the screen, the save folder and the Parse user, and loads "Splash".</summary>
	public static void Start(string saveFolder)
	{
		Engine.Reset();
		string[] screen = (Environment.GetEnvironmentVariable("SCREEN") ?? "1280x800").Split('x');
		Engine.SetScreen(int.Parse(screen[0]), int.Parse(screen[1]));
		Scenes.RegisterAll();
		Engine.SetSaveFolder(saveFolder);
		Parse.ParseUser.LogInAs(Environment.GetEnvironmentVariable("PARSE_USER"));
		Engine.LoadSceneNow("Splash");
	}

	/// <summary>Carries out one command; false at "quit".</summary>
	public static bool Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		switch (w[0])
		{
			case "quit":
				return false;
			case "wait":
				Engine.RunSeconds(float.Parse(w[1], CultureInfo.InvariantCulture));
				break;
			case "click":
				Engine.Click(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
				break;
			case "press":
				GameObject target = Find(w[1]);
				if (target == null) break;
				if (w.Length > 3) target.SendMessage(w[2], Argument(w[3]));
				else target.SendMessage(w[2]);
				Engine.Step();
				break;
			case "touch":
				GameObject first = Find(w[1]), other = Find(w[2]);
				if (first == null || other == null) break;
				Engine.Touch(first, other);
				Engine.Step();
				break;
			case "load":
				UnityEngine.SceneManagement.SceneManager.LoadScene(w[1]);
				Engine.Step();
				Engine.Step();
				break;
			case "show":
				if (w.Length > 1) ShowObject(w[1]);
				else Show();
				break;
			default:
				Console.WriteLine("Unknown command: " + w[0]);
				break;
		}
		return true;
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("No active object " + name);
		return go;
	}

	static object Argument(string arg)
	{
		if (int.TryParse(arg, out int n)) return n;
		return (object)GameObject.Find(arg) ?? arg;
	}

	/// <summary>The scene's name, time scale and volume, then each active object with what it shows and where to click it.</summary>
	public static void Show()
	{
		Console.WriteLine("Scene: " + Engine.ActiveScene + " timeScale " + Format(Time.timeScale) + " volume " + Format(AudioListener.volume));
		Camera cam = UnityEngine.Object.FindObjectOfType<Camera>();
		foreach (GameObject go in Engine.SceneObjects().Where(g => g.activeInHierarchy))
		{
			string shows = "";
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null) shows += " text " + Format(mesh.text);
			GUIText guiText = go.GetComponent<GUIText>();
			if (guiText != null) shows += " text " + Format(guiText.text);
			UnityEngine.UI.Text uiText = go.GetComponent<UnityEngine.UI.Text>();
			if (uiText != null) shows += " text " + Format(uiText.text);
			GUITexture tex = go.GetComponent<GUITexture>();
			if (tex != null)
				shows += tex.enabled ? " texture " + (tex.texture != null ? tex.texture.name : "none") + " click " + tex.GetScreenRect() : " texture hidden";
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.sprite != null) shows += " sprite " + sprite.sprite.name;
			if (go.GetComponent<BoxCollider2D>() != null && cam != null)
			{
				float unitsPerPixel = cam.orthographicSize * 2 / Screen.height;
				Vector3 p = go.transform.position - cam.transform.position;
				shows += string.Format(CultureInfo.InvariantCulture, " click ({0:0}, {1:0})", Screen.width / 2f + p.x / unitsPerPixel, Screen.height / 2f + p.y / unitsPerPixel);
			}
			Console.WriteLine("  " + go.name + shows);
		}
	}

	/// <summary>The active object NAME: its position and localScale, then each component's public fields and properties.</summary>
	static void ShowObject(string name)
	{
		GameObject go = Find(name);
		if (go == null) return;
		Console.WriteLine(go.name + " position " + Format(go.transform.position) + " localScale " + Format(go.transform.localScale));
		foreach (Component c in go.GetComponentsInChildren<Component>().Where(c => c.gameObject == go && !(c is Transform)))
		{
			var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
				.Where(m => m.DeclaringType.IsSubclassOf(typeof(Component)) && (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members.Select(m =>
				m.Name + " " + Format(m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c)))));
		}
	}

	/// <summary>A value as it prints: a string quoted, an object by its name, a dictionary as key=value pairs, a list as its items.</summary>
	static string Format(object value)
	{
		if (value is string text) return "\"" + text.Replace("\n", "\\n") + "\"";
		if (value is UnityEngine.Object o) return o == null ? "null" : o.name;
		if (value is IDictionary d) return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + "=" + Format(d[k]))) + "}";
		if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
