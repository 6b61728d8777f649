using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test: a fresh save folder and a reset engine, started as the example starts, from "Splash".</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string save = Path.Combine(Path.GetTempPath(), "swordgame-tests", Guid.NewGuid().ToString("N"));
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("MOREGAMES_LIST_URL", "http://127.0.0.1:9/list.xml");
		Environment.SetEnvironmentVariable("PARSE_USER", null);
		Environment.SetEnvironmentVariable("SCREEN", null);
		Console.SetOut(output);
		Program.Start(save);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(save, true);
	}

	protected void Run(params string[] commands)
	{
		foreach (string c in commands) Program.Run(c);
	}

	protected static GameObject Obj(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<TextMesh>(name).text; }
	protected static string Scene { get { return Engine.ActiveScene; } }
	protected string Printed { get { return output.ToString(); } }

	/// <summary>Runs frames until the condition holds (work that another thread finishes), at most 5 s.</summary>
	protected static void WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 100 && !condition(); i++)
		{
			Engine.Step();
			Thread.Sleep(50);
		}
	}

	/// <summary>Six sword blows on an enemy's bone during one attack: the enemy dies.</summary>
	protected void Kill(string id)
	{
		Run("press Player Attack");
		for (int i = 0; i < 6; i++) Run("touch Sword Bone" + id);
	}

	protected static string Minutes(double fromNow) { return DateTime.Now.AddMinutes(fromNow).ToString(); }
}
