// The start: plays the host's part (Unity) for the game's scripts. It builds each scene (Scenes.cs), starts in
// Logo and reads one command a line from standard input until it ends; see README.md.
using System;
using System.Globalization;
using UnityEngine;

// Builds the first scene and runs one frame before any input, so the Logo's scripts have already
// woken and started when the first command arrives.
Host.Start("Logo");
string line;
while ((line = Console.ReadLine()) != null) {
	// A failing command is printed as an error and the loop reads on; for example, "wait x" fails
	// in float.Parse, and "tap" with no name reads past the end of the words.
	try { Host.Do(line); } catch (Exception e) { Console.WriteLine("error " + e.Message); }
}

public static class Host {

	public static void Start (string scene) {
		// Must be set before the first Frame, because Frame calls it to build whatever scene
		// LoadLevel marked.
		Engine.build = Scenes.Build;
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	public static void Do (string line) {
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		Console.WriteLine("> " + line);
		// Parses with the invariant culture, so "wait 1.5" means one and a half seconds on any
		// machine.
		float N (int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
		switch (a[0]) {
		case "tap": Engine.Tap(a[1]); break;
		case "wait": Engine.Run(N(1)); break;
		// A click is a drag that starts and ends on the same point.
		case "click": Engine.Mouse(N(1), N(2), N(1), N(2)); break;
		case "drag": Engine.Mouse(N(1), N(2), N(3), N(4)); break;
		// The rest of the words become the text, so "set win 500 coins" gives "500 coins".
		case "set": Any(a[1]).GetComponent<TextMesh>().text = string.Join(" ", a, 2, a.Length - 2); Engine.Frame(); break;
		case "on": Any(a[1]).SetActive(true); Engine.Frame(); break;
		case "load": Application.LoadLevel(a[1]); Engine.Frame(); break;
		case "look": Look(); break;
		default: Console.WriteLine("commands: tap NAME, wait SECONDS, click X Y, drag X1 Y1 X2 Y2, set NAME TEXT, on NAME, load SCENE, look"); break;
		}
	}

	// Any object of that name, shown or not.
	public static GameObject Any (string name) {
		// Unlike GameObject.Find, this also sees inactive objects, so "on" and "set" can reach
		// hidden ones.
		return GameObject.all.Find(g => g.name == name);
	}

	static void Look () {
		foreach (var g in GameObject.all) if (g.transform.parent == null) Look(g.transform, "");
		foreach (var d in Engine.drawn) Console.WriteLine("gui " + d);
		Console.WriteLine("Coins " + PlayerPrefs.GetFloat("Coins") + ", Level " + PlayerPrefs.GetInt("Level"));
	}

	static void Look (Transform t, string indent) {
		var g = t.gameObject;
		// An inactive object is left out together with everything under it.
		if (!g.activeSelf) return;
		var text = g.GetComponent<TextMesh>();
		var renderer = g.GetComponent<Renderer>();
		Console.WriteLine(indent + g.name + (text == null ? "" : " \"" + text.text + "\"") + (renderer != null && !renderer.enabled ? " (hidden)" : ""));
		foreach (var child in t.children) Look(child, indent + "  ");
	}
}
