using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test is a new start of the game (example/) with no saved PlayerPrefs; the player log is kept to be read.
public abstract class Game
{
	readonly StringWriter log = new StringWriter ();

	protected Game ()
	{
		PlayerPrefs.DeleteAll ();
		AudioListener.pause = false;
		Console.SetError (log);
	}

	// The start's commands, as typed; gives what they print.
	protected static string Play (params string[] commands)
	{
		var output = new StringWriter ();
		foreach (var c in commands) Program.Command (c, output);
		return output.ToString ();
	}

	protected int Said (string line) => log.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);
	protected static GameObject Find (string name) => PlayerLoop.objects.Find (o => o.name == name);
	protected static int Pref (string key) => PlayerPrefs.GetInt (key);
}
