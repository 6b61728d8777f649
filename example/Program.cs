// The host program: plays Unity's part. It builds each scene the game names, starts from "Splash", runs
// the frames and takes the typed commands of the README, one a line, until "quit" or the end of input.
// Settings: the save folder (first argument, default ./save), PARSE_USER (the signed-in Parse user) and
// MOREGAMES_LIST_URL / MOREGAMES_IMAGE_URL (MoreGameAction's two addresses).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "save"));
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}

	/// <summary>Registers the scenes, sets the save folder and the Parse user, and loads "Splash".</summary>
	public static void Start(string saveFolder)
	{
		Engine.Reset();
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
				Show();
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

	/// <summary>The scene's name, then each active object with what it shows and where to click it.</summary>
	public static void Show()
	{
		Console.WriteLine("Scene: " + Engine.ActiveScene);
		Camera cam = UnityEngine.Object.FindObjectOfType<Camera>();
		foreach (GameObject go in Engine.SceneObjects().Where(g => g.activeInHierarchy))
		{
			string shows = "";
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null) shows += " text \"" + mesh.text.Replace("\n", "\\n") + "\"";
			GUIText guiText = go.GetComponent<GUIText>();
			if (guiText != null) shows += " text \"" + guiText.text.Replace("\n", "\\n") + "\"";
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
}
