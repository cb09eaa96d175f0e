using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test's run of the game: a new data folder, the main scene built and started as the start
/// does it, and the game's log captured. Commands go through the start's own command code.
/// </summary>
public sealed class Session : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public string DataPath { get; }

	public Session(bool startMain = true)
	{
		DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataPath);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		Console.SetOut(output);
		if (startMain) Commands.StartMain();
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string Run(params string[] lines)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in lines) Commands.Run(line);
		return output.ToString().Substring(start);
	}

	public string Log { get { return output.ToString(); } }

	public GameObject Find(string path)
	{
		GameObject g = Commands.Find(path);
		Assert.True(g != null, "no object at " + path);
		return g;
	}

	public T Get<T>(string path) { return Find(path).GetComponent<T>(); }

	public bool Active(string path) { return Find(path).activeSelf; }

	/// <summary>From the main menu through the editor's menus to the named one.</summary>
	public void OpenMenu(string menu)
	{
		Run("click Canvas/MainMenu/Play", "wait 1");
		foreach (string step in new[] { "FaceCustomMenu", "HairTypePanel", "HairColorMenu", "HatGlassesMenu" })
		{
			if (step == menu) return;
			Run("click Canvas/" + step + "/Next");
		}
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Engine.Reset();
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
		try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}
}
