// Stand-in for the Unity engine, which no machine here has and no registry serves. It holds only the members
// that the game's scripts call, with the Unity rules that they rely on, and the few that the host (example/)
// needs to build scenes, run frames, tap and move the mouse. There is no renderer: GUI drawing is recorded,
// sounds, opened URLs, logs and scene changes are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine {

public class Object {
	public virtual string name { get; set; }
	public static implicit operator bool (Object o) { return o != null; }

	// Copies the object with its children and scripts as a new root "X(Clone)", woken at once as Unity does.
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject copy = ((GameObject)original).Copy(null);
		copy.name = original.name + "(Clone)";
		copy.transform.rotation = rotation;
		foreach (var m in Engine.Scripts(copy)) Engine.Wake(m);
		return copy;
	}

	public static void DontDestroyOnLoad (Object target) {
		((GameObject)target).kept = true;
	}
}

public class GameObject : Object {
	// Host side: every object in creation order, the scripts and parts on each, whether it outlives a load.
	public static List<GameObject> all = new List<GameObject>();
	public List<Component> components = new List<Component>();
	public Transform transform;
	public bool activeSelf = true;
	public bool kept;

	public GameObject (string name) {
		this.name = name;
		transform = new Transform();
		transform.gameObject = this;
		all.Add(this);
	}

	public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	public GameObject root { get { return transform.parent == null ? this : transform.parent.gameObject.root; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }

	public void SetActive (bool value) { activeSelf = value; }

	public T GetComponent<T> () {
		foreach (var c in components) if (c is T found) return found;
		return default(T);
	}

	public Component AddComponent (Component part) {
		part.gameObject = this;
		components.Add(part);
		return part;
	}

	// Sees only objects active in the hierarchy; the first one made wins.
	public static GameObject Find (string name) {
		return all.Find(g => g.name == name && g.activeInHierarchy);
	}

	internal GameObject Copy (Transform parent) {
		var g = new GameObject(name) { activeSelf = activeSelf };
		g.transform.parent = parent;
		g.transform.rotation = transform.rotation;
		g.transform.localScale = transform.localScale;
		foreach (var c in components) g.AddComponent(c.Clone());
		foreach (var child in transform.children) child.gameObject.Copy(g.transform);
		return g;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	internal virtual Component Clone () { return (Component)MemberwiseClone(); }
}

public class Transform : Component {
	Transform parent_transform;
	public List<Transform> children = new List<Transform>();
	public Quaternion rotation = new Quaternion(0, 0, 0, 1);
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Transform parent {
		get { return parent_transform; }
		set {
			if (parent_transform != null) parent_transform.children.Remove(this);
			parent_transform = value;
			if (value != null) value.children.Add(this);
		}
	}
}

public class MonoBehaviour : Component {
	internal bool awoken, started;
	Dictionary<IEnumerator, DateTime> routines = new Dictionary<IEnumerator, DateTime>();

	public void StartCoroutine (IEnumerator routine) { Step(routine); }

	internal override Component Clone () {
		var copy = (MonoBehaviour)base.Clone();
		copy.awoken = copy.started = false;
		copy.routines = new Dictionary<IEnumerator, DateTime>();
		return copy;
	}

	internal void Resume () {
		foreach (var r in new List<IEnumerator>(routines.Keys))
			if (routines[r] <= DateTime.Now && gameObject.activeInHierarchy) Step(r);
	}

	// Runs the routine to its next yield: WaitForSeconds waits that long, anything else (null, WWW) one frame.
	void Step (IEnumerator routine) {
		bool more = false;
		try { more = routine.MoveNext(); } catch (Exception e) { Engine.Report(e); }
		if (!more) { routines.Remove(routine); return; }
		var wait = routine.Current as WaitForSeconds;
		routines[routine] = DateTime.Now.AddSeconds(wait == null ? 0 : wait.seconds);
	}
}

// The host's part: frames, taps, the mouse and scene loads.
public static class Engine {
	public static Action<string> build;
	public static string loading;
	public static List<string> drawn = new List<string>();
	static DateTime last = DateTime.Now;

	public static void Frame () {
		var now = DateTime.Now;
		Time.deltaTime = (float)(now - last).TotalSeconds;
		last = now;
		drawn.Clear();
		foreach (var m in Live()) Wake(m);
		foreach (var m in Live()) {
			if (m.started) continue;
			m.started = true;
			var routine = Call(m, "Start") as IEnumerator;
			if (routine != null) m.StartCoroutine(routine);
		}
		foreach (var m in Live()) if (m.started) Call(m, "Update");
		foreach (var m in Live()) m.Resume();
		foreach (var m in Live()) Call(m, "OnGUI");
		Input.down = Input.held = Input.up = false;
		if (loading == null) return;
		Console.WriteLine("scene " + loading);
		var scene = loading;
		loading = null;
		GameObject.all.RemoveAll(g => !g.root.kept);
		build(scene);
	}

	// Frames in real time, about 30 a second.
	public static void Run (double seconds) {
		var end = DateTime.Now.AddSeconds(seconds);
		while (DateTime.Now < end) {
			Frame();
			Thread.Sleep(33);
		}
	}

	public static void Tap (string name) {
		var g = GameObject.Find(name);
		if (g == null) Console.WriteLine("no active " + name);
		else foreach (var m in Scripts(g)) Call(m, "OnMouseUp");
		Frame();
	}

	// y from the top of the screen; the button goes down, is held for three frames while it moves there, then up.
	public static void Mouse (float x1, float y1, float x2, float y2) {
		Input.mousePosition = new Vector3(x1, Screen.height - y1, 0);
		Input.down = Input.held = true;
		Frame();
		for (int i = 1; i <= 3; i++) {
			Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 3, Screen.height - (y1 + (y2 - y1) * i / 3), 0);
			Input.held = true;
			Frame();
		}
		Input.up = true;
		Frame();
	}

	internal static List<MonoBehaviour> Scripts (GameObject g) {
		return g.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c);
	}

	static List<MonoBehaviour> Live () {
		var live = new List<MonoBehaviour>();
		foreach (var g in GameObject.all.ToArray()) if (g.activeInHierarchy) live.AddRange(Scripts(g));
		return live;
	}

	internal static void Wake (MonoBehaviour m) {
		if (m.awoken) return;
		m.awoken = true;
		Call(m, "Awake");
	}

	static object Call (MonoBehaviour m, string method) {
		var f = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (f == null || !m.gameObject.activeInHierarchy) return null;
		try { return f.Invoke(m, null); } catch (TargetInvocationException e) { Report(e.InnerException); return null; }
	}

	internal static void Report (Exception e) {
		Console.WriteLine("error " + e.GetType().Name + ": " + e.Message);
	}
}
}
