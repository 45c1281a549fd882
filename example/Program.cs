// The start: it does the engine's part that the stand-in leaves to it. It starts at scene 0, has the
// player loop build each scene that is loaded (Scenes.cs), runs frames of 0.02 s and turns the
// commands read from standard input, one a line, into input, until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Start (0);
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine ()) != null) Command (line, Console.Out);
	}

	public static void Start (int level)
	{
		PlayerLoop.quit = false;
		PlayerLoop.buildScene = Scenes.Build;
		PlayerLoop.Load (level);
		PlayerLoop.Frame ();
	}

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	public static void Command (string line, TextWriter output)
	{
		var words = line.Trim ().Split (' ', 2);
		var rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
				var xy = rest.Split (' ');
				PlayerLoop.tap = new Vector2 (Number (xy[0]), Number (xy[1]));
				PlayerLoop.Frame ();
				break;
			case "key":
				PlayerLoop.keys.Add (Enum.Parse<KeyCode> (rest));
				PlayerLoop.Frame ();
				break;
			case "wait":
				for (var n = (int)MathF.Round (Number (rest) / PlayerLoop.frame); n > 0 && !PlayerLoop.quit; n--) PlayerLoop.Frame ();
				break;
			case "hit":
				var target = GameObject.Find (rest);
				if (target) PlayerLoop.Hit (target);
				else output.WriteLine ("no active object " + rest);
				break;
			case "look":
				PlayerLoop.drawing.ForEach (output.WriteLine);
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.stored) output.WriteLine (p.Key + " = " + p.Value);
				break;
			case "where":
				var o = PlayerLoop.objects.Find (g => g.name == rest);
				output.WriteLine (o ? rest + " " + o.transform.position + (o.activeInHierarchy ? " active" : " inactive") : "no object " + rest);
				break;
			default:
				output.WriteLine ("commands: click X Y, key NAME, wait S, hit NAME, look, prefs, where NAME");
				break;
		}
	}
}
