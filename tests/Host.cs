using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's levels as the host does: loads a level, runs frames, steers the player and
/// reads the log.
/// </summary>
public static class Host
{
	/// <summary>
	/// The example's levels, then Level1 as a scene saved after 12 hits.
	/// </summary>
	static Host()
	{
		Levels.Register();
		Engine.AddLevel("Level1 after 12 hits", () =>
		{
			Levels.Level1();
			UnityEngine.Object.FindObjectOfType<GameManager>().breakDown = 12;
		});
	}
	public static void Load(string level)
	{
		Engine.SetAxis("Horizontal", 0f);
		Engine.SetAxis("Vertical", 0f);
		Application.LoadLevel(level);
		Engine.Frame(Program.Step);
	}
	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Program.Step); i++)
		{
			Engine.Frame(Program.Step);
		}
	}
	/// <summary>
	/// Steers the player toward target frame by frame until done, then lets go of the stick.
	/// </summary>
	public static void Drive(Transform target, Func<bool> done)
	{
		for (int i = 0; i < 1000 && !done(); i++)
		{
			Program.Steer(target.position);
			Engine.Frame(Program.Step);
		}
		Engine.SetAxis("Horizontal", 0f);
		Engine.SetAxis("Vertical", 0f);
	}
	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
