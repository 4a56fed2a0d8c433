// Plain stand-in of the Unity engine (UnityEngine): the frame loop the host runs, scene loading, time,
// input, saved preferences and the application. Not Unity's code: written from the calls in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	/// The one entry for the host: Frame runs a frame of simulated time at 60 frames a second (Start,
	/// fixed steps of 0.02 s with physics and contacts, Update, tweens, coroutines, LateUpdate, destroys).
	public static class Host {
		public const float frameTime = 1f / 60f, fixedStep = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool building, inFixedStep;
		internal static double time, fixedTime;
		internal static int frameCount;
		public static bool quit;
		public static event Action afterUpdate, reset;

		/// Destroys everything, clears the saved preferences and starts time again.
		public static void Reset() {
			foreach (GameObject g in objects.ToArray()) Remove(g);
			pendingDestroy.Clear();
			coroutines.Clear();
			keysDown.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			time = fixedTime = 0;
			frameCount = 0;
			quit = false;
			reset?.Invoke();
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !quit; i--) Frame();
		}

		public static void Frame() {
			frameCount++;
			time += frameTime * Time.timeScale;
			StartPhase();
			while (fixedTime + fixedStep <= time + 1e-9) {
				fixedTime += fixedStep;
				inFixedStep = true;
				Send("FixedUpdate");
				Physics2D.Step();
				inFixedStep = false;
			}
			Send("Update");
			afterUpdate?.Invoke();
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.frame < frameCount && time >= c.resumeAt - 1e-6 && coroutines.Contains(c)) Step(c);
			}
			Send("LateUpdate");
			foreach (Object o in pendingDestroy.ToArray()) Kill(o);
			pendingDestroy.Clear();
			keysDown.Clear();
		}

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		/// Keeps a prefab out of the scene: it is not found, run or woken; Instantiate clones it.
		public static void MakePrefab(GameObject root) {
			objects.Remove(root);
			root.inScene = false;
			foreach (Transform child in root.transform.children) MakePrefab(child.gameObject);
		}

		internal static IEnumerable<MonoBehaviour> Scripts() {
			foreach (GameObject g in objects.ToArray()) {
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray()) {
					if (c is MonoBehaviour m && m.enabled && m.awoken && !m.destroyed) yield return m;
				}
			}
		}

		internal static void StartPhase() {
			bool more = true;
			while (more) {
				more = false;
				foreach (MonoBehaviour m in Scripts()) {
					if (m.started) continue;
					m.started = more = true;
					m.Send("Start");
				}
			}
		}

		static void Send(string message) {
			foreach (MonoBehaviour m in Scripts()) {
				if (m.started && !m.destroyed && m.gameObject.activeInHierarchy) m.Send(message);
			}
		}

		internal static void Step(Coroutine c) {
			if (!c.owner || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext()) {
				coroutines.Remove(c);
				return;
			}
			c.frame = frameCount;
			c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal static void Adopt(GameObject g) {
			g.inScene = true;
			objects.Add(g);
			foreach (Transform child in g.transform.children) Adopt(child.gameObject);
		}

		internal static void Wake(GameObject g) {
			if (building || !g.inScene || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) WakeComponent(c);
			foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void WakeComponent(Component c) {
			if (c.awoken) return;
			c.awoken = true;
			if (c is MonoBehaviour m) {
				m.Send("Awake");
				if (m.enabled) m.Send("OnEnable");
			}
			if (c is AudioSource source && source.playOnAwake) source.Play();
		}

		/// OnEnable again for the scripts woken before; Wake runs the first Awake and OnEnable.
		internal static void Enable(GameObject g) {
			if (building || !g.inScene || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) {
				if (c is MonoBehaviour m && m.awoken && m.enabled) m.Send("OnEnable");
			}
			foreach (Transform child in g.transform.children.ToArray()) Enable(child.gameObject);
		}

		internal static void Disable(GameObject g) {
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) {
				if (c is MonoBehaviour m && m.awoken && m.enabled) m.Send("OnDisable");
			}
			foreach (Transform child in g.transform.children.ToArray()) Disable(child.gameObject);
		}

		static void Kill(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				Disable(g);
				g.transform.parent = null;
				Remove(g);
			} else if (o is Component c) {
				if (c is MonoBehaviour m && m.awoken && m.enabled && c.gameObject.activeInHierarchy) m.Send("OnDisable");
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void Remove(GameObject g) {
			g.destroyed = true;
			objects.Remove(g);
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children) Remove(child.gameObject);
		}

		internal static void Load(int level) {
			foreach (GameObject g in objects.ToArray()) {
				if (g.transform.parent is null && !g.keep && !g.destroyed) Kill(g);
			}
			building = true;
			try {
				SceneManagement.SceneManager.builders[level]();
			} finally {
				building = false;
			}
			foreach (GameObject g in objects.ToArray()) {
				if (g.transform.parent is null) Wake(g);
			}
			StartPhase();
		}
	}

	public static class Time {
		public static float timeScale = 1f;

		/// Frame time times timeScale in Update and LateUpdate; the fixed step in FixedUpdate.
		public static float deltaTime { get { return Host.inFixedStep ? Host.fixedStep : Host.frameTime * timeScale; } }
	}

	public enum KeyCode { Escape }

	public static class Input {
		/// True for the one frame after the host presses the key.
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {}
	}

	/// Kept in memory.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application {
		public static void LoadLevel(int index) { Host.Load(index); }
		public static void Quit() { Host.quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }

		public static string persistentDataPath {
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hill-climb-data")).FullName; }
		}
	}

	/// Layer names are the host's.
	public static class LayerMask {
		public static readonly Dictionary<string, int> names = new Dictionary<string, int> { { "Default", 0 } };
		public static int NameToLayer(string layerName) { return names.TryGetValue(layerName, out int l) ? l : -1; }
	}
}

namespace UnityEngine.SceneManagement {
	/// The build list: the host registers a builder for each scene index.
	public static class SceneManager {
		public static readonly System.Collections.Generic.Dictionary<int, System.Action> builders = new System.Collections.Generic.Dictionary<int, System.Action>();
	}
}
