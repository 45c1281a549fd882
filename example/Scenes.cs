// The scenes that the engine would load, made in code, with blank placeholder art.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	static readonly GUISkin skin = new GUISkin { name = "skin", customStyles = Enumerable.Range (0, 19).Select (i => new GUIStyle { name = "style" + i }).ToArray () };

	public static void Build (int level)
	{
		if (level == 0)
		{
			Add<live_manue> (new GameObject ("Menu")).audio.Play ();
			return;
		}
		// Each wave point holds enough ducks, at 5 points each, to pass its HUD's threshold.
		var thresholds = level == 1 ? new[] { 10, 35, 70, 120, 180, 255 } : new[] { 15, 50, 100, 165, 245, 340 };
		int score = 0, duck = 0;
		for (var wave = 1; wave <= 6; wave++)
		{
			var point = Place ("wavePoint" + wave, 0, 20, 80);
			point.SetActive (wave == 1);
			for (; score <= thresholds[wave - 1]; score += 5)
			{
				var d = Place ("Duck " + ++duck, duck % 5 * 4 - 8, 20, 80);
				d.transform.parent = point.transform;
				Add<flyingscript> (d);
				Add<duckscript> (d);
				d.AddComponent<Rigidbody> ();
				d.AddComponent<Animation> ();
			}
		}
		Place ("flyingpointA", 40, 20, 60);
		Place ("flyingpointB", -40, 20, 60);
		Place ("flyingpointC", 0, 20, 100);
		var player = Place ("Player", 0, 0, 0);
		player.AddComponent<AudioSource> ();
		var camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		var sight = camera.AddComponent<Camera> ().ScreenPointToRay (new Vector3 (225, 150, 0));
		Add<CalculateDistance> (camera);
		var enemy = new GameObject ("Enemy");
		enemy.transform.position = sight.origin + sight.direction * 40;
		Add<test> (enemy).Target = player.transform;
		enemy.AddComponent<Rigidbody> ();
		enemy.AddComponent<Animation> ();
		Add<Gun> (new GameObject ("Sniper 40A3"));
		if (level == 1)
		{
			var water = Place ("Water Duck", 45, 0, 45);
			Add<waterscript> (water);
			Add<waterduck> (water);
			water.AddComponent<Rigidbody> ();
			water.AddComponent<Animation> ();
			Place ("flyingpoint1", 30, 0, 30);
			Place ("flyingpoint2", 60, 0, 40);
			Place ("flyingpoint3", 30, 0, 60);
		}
		var hud = new GameObject ("HUD");
		hud.AddComponent<GunHanddle> ();
		hud.AddComponent<AudioSource> ().Play ();
		Add (hud, level == 1 ? typeof (GameGUI) : typeof (GameGUI1));
	}

	static GameObject Place (string name, float x, float y, float z)
	{
		var o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static T Add<T> (GameObject o) where T : Component => (T)Add (o, typeof (T));

	// Fills a script's empty public fields as the scene would: art and sounds with blank placeholders
	// named after the field, the skin, and the scene's object of the field's name.
	static Component Add (GameObject o, Type type)
	{
		var c = o.AddComponent (type);
		foreach (var f in type.GetFields ().Where (f => !f.IsStatic && f.GetValue (c) == null))
			f.SetValue (c, f.FieldType == typeof (GUISkin) ? skin
				: typeof (Texture).IsAssignableFrom (f.FieldType) ? new Texture2D { name = f.Name }
				: f.FieldType == typeof (AudioClip) ? new AudioClip { name = f.Name }
				: f.FieldType == typeof (GameObject) ? PlayerLoop.objects.Find (g => g.name == f.Name) : null);
		return c;
	}
}
