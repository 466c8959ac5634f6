// Stand-in for the Unity engine (see Engine.cs): the parts, values and services that the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;

namespace UnityEngine {

public class Renderer : Component { public bool enabled = true; }
public class SpriteRenderer : Renderer { }
public class TextMesh : Component { public string text = ""; }
public class Texture : Object { }
public class Texture2D : Texture { public byte[] bytes; }
public class AudioClip : Object { }
public class GUISkin : Object { }
public class ExecuteInEditMode : Attribute { }

public class AudioSource : Component {
	public float volume = 1;
	public void PlayOneShot (AudioClip clip) { Console.WriteLine("sound " + clip.name); }
	public void Stop () { Console.WriteLine("sound stopped"); }
}

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public void Set (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion operator * (Quaternion a, Quaternion b) {
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	// Degrees, applied about z, then x, then y, as Unity does.
	public static Quaternion Euler (Vector3 euler) {
		return Axis(0, 1, 0, euler.y) * Axis(1, 0, 0, euler.x) * Axis(0, 0, 1, euler.z);
	}

	static Quaternion Axis (float x, float y, float z, float degrees) {
		double half = degrees * Math.PI / 360;
		float s = (float)Math.Sin(half);
		return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(half));
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
}

public static class Screen {
	public static int width = 480, height = 800;
	/// <summary>
	/// The size changes at once here and fullscreen is ignored; Unity applies a new resolution only
	/// once the current frame ends.
	/// </summary>
	public static void SetResolution (int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
}

public static class Application {
	public static void LoadLevel (string name) { Engine.loading = name; }
	public static void OpenURL (string url) { Console.WriteLine("url " + url); }
}

public static class GUI {
	public static void DrawTexture (Rect position, Texture image) {
		Engine.drawn.Add((image == null ? "nothing" : image.name) + " at " + position.x + "," + position.y + " " + position.width + "x" + position.height);
	}
}

public static class Time { public static float deltaTime; }
public static class Debug { public static void Log (object message) { Console.WriteLine("log " + message); } }

public static class Random {
	static System.Random numbers = new System.Random();
	public static int Range (int min, int max) { return numbers.Next(min, max); }
}

public static class Input {
	public static Vector3 mousePosition;
	internal static bool down, held, up;
	/// <summary>
	/// All three ignore which button is asked for, unlike Unity, where buttons 0, 1 and 2 are read
	/// separately.
	/// </summary>
	public static bool GetMouseButtonDown (int button) { return down; }
	public static bool GetMouseButton (int button) { return held; }
	public static bool GetMouseButtonUp (int button) { return up; }
}

public class Event {
	public static Event current = new Event();
	public Vector2 mousePosition { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }
	// The host calls OnGUI once a frame, for the repaint.
	public EventType type { get { return EventType.Repaint; } }
}

public enum EventType { Repaint }

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

// Downloads at once with WebClient (which honours http_proxy); the texture holds the bytes undecoded.
public class WWW {
	public string error;
	public Texture2D texture;
	public WWW (string url) {
		try { texture = new Texture2D { name = url, bytes = new WebClient().DownloadData(url) }; }
		catch (Exception e) { error = e.Message; }
	}
}

// Kept in PlayerPrefs.txt in the working folder, a "key<TAB>value" line each.
public static class PlayerPrefs {
	const string file = "PlayerPrefs.txt";
	static Dictionary<string, string> values;

	static Dictionary<string, string> Values {
		get {
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file)) foreach (var line in File.ReadAllLines(file)) values[line.Split('\t')[0]] = line.Substring(line.IndexOf('\t') + 1);
			return values;
		}
	}

	/// <summary>
	/// Every set rewrites the file at once; Unity keeps the values in memory and writes them when
	/// the application quits or when PlayerPrefs.Save is called.
	/// </summary>
	static void Set (string key, string value) {
		Values[key] = value;
		Save();
	}

	static void Save () {
		var lines = new List<string>();
		foreach (var kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
		File.WriteAllLines(file, lines);
	}

	public static bool HasKey (string key) { return Values.ContainsKey(key); }
	public static int GetInt (string key) { return HasKey(key) ? int.Parse(Values[key]) : 0; }
	public static float GetFloat (string key) { return HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : 0; }
	public static string GetString (string key) { return HasKey(key) ? Values[key] : ""; }
	public static void SetInt (string key, int value) { Set(key, value.ToString()); }
	public static void SetFloat (string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
	public static void SetString (string key, string value) { Set(key, value); }
	public static void DeleteAll () { Values.Clear(); Save(); }
}
}
