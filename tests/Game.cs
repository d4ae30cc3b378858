using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts as a fresh install at the main menu and plays through the example host.
public abstract class Game
{
	readonly StringWriter output = new StringWriter ();

	protected Game ()
	{
		Console.SetOut (output);
		PlayerPrefs.file = Path.Combine (Path.GetTempPath (), "bike-tests-prefs.txt");
		PlayerPrefs.DeleteAll ();
		GameManager.nextpressed = false;
		GameManager.modeselection = false;
		Time.timeScale = 1;
		Program.Start ();
	}

	// Starts again from the menu with what is saved, as a player reopening the game.
	protected static void Reopen () { Program.Start (); }

	protected static void Do (params string[] lines)
	{
		foreach (string line in lines)
			Program.Do (line);
	}

	protected static void Level (int n) { Do ("click GameManager LevelSlection " + n, "wait 0.1"); }

	protected static GameObject O (string name) { return Engine.objects.Find (o => o.name == name); }

	protected static T C<T> (string name) { return O (name).GetComponent<T> (); }

	protected static bool On (string name) { return O (name).activeInHierarchy; }

	protected static int Int (string key) { return PlayerPrefs.GetInt (key); }

	protected static string Text (string name) { return C<Text> (name).text; }

	protected static int Count (string name) { return Engine.objects.FindAll (o => o.name == name).Count; }

	protected bool Said (string line) { return output.ToString ().Contains (line); }
}
