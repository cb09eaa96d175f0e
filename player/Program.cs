using System;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part for the game's scripts. With no argument it builds the main
/// scene and reads the user's commands from standard input; with "thumbs" it runs the
/// thumbnail tool until it has written every thumbnail.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "thumbs")
		{
			MakeThumbs();
			return 0;
		}
		Commands.StartMain();
		Console.WriteLine("Ready: click, drag, slide, type, key, send, wait, show, quit");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Commands.Run(line);
		}
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Builds the thumbnail scene and runs it until ThumbCreator has finished.</summary>
	public static void MakeThumbs()
	{
		Engine.Reset();
		Scene.BuildThumbs();
		Engine.Load();
		do
		{
			Engine.Frame();
		}
		while (Engine.runningCoroutines > 0);
	}
}
