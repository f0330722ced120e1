//Stand-in for the engine's world and frame loop (Unity is not on this machine): scenes, callbacks, coroutines, destroys
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	//The one world, held in statics as the engine holds it; the start program drives it
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string invoke;
			public int wait;		//0 next frame, 1 until a game time, 2 end of frame
			public float until;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<string> boxes = new List<string>();
		internal static int holdAwake;
		internal static int frame;
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int loaded;
		internal static int pendingLoad = -1;

		//A fresh world, as at a new start of the program
		public static void reset (int seed) {
			foreach (GameObject go in objects.ToArray()) {
				destroy(go);
			}
			routines.Clear();
			destroys.Clear();
			touching.Clear();
			scenes.Clear();
			boxes.Clear();
			pendingLoad = -1;
			Random.generator = new System.Random(seed);
			Time.time = 0;
			Time.timeScale = 1;
			Input.reset();
			AudioListener.volume = 1;
			QualitySettings.level = 3;
			Screen.lockCursor = false;
			Screen.showCursor = true;
			PlayerPrefs.load();
		}

		//Registers a scene by name; its index is the order of registering
		public static void addScene (string name, Action builder) {
			scenes.Add(new KeyValuePair<string, Action>(name, builder));
		}

		internal static int sceneIndex (string name) {
			return scenes.FindIndex(s => s.Key == name);
		}

		internal static string sceneName (int index) {
			return scenes[index].Key;
		}

		//Loads a scene now: every object not kept goes, the builder runs, then Awake for every active component
		public static void load (int index) {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.kept) {
					destroy(go);
				}
			}
			loaded = index;
			holdAwake++;
			scenes[index].Value();
			holdAwake--;
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null) {
					wake(go);
				}
			}
		}

		//Takes an object the builder made out of the scene: a prefab for Instantiate
		public static void prefab (GameObject go) {
			go.prefab = true;
			objects.Remove(go);
			for (int i = 0; i < go.transform.childCount; i++) {
				prefab(go.transform.GetChild(i).gameObject);
			}
		}

		internal static void wake (GameObject go) {
			if (holdAwake > 0 || !go.activeInHierarchy || go.prefab) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				awake(c);
			}
			for (int i = 0; i < go.transform.childCount; i++) {
				wake(go.transform.GetChild(i).gameObject);
			}
		}

		internal static void awake (Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.awoken) {
				mb.awoken = true;
				call(mb, "Awake", null);
			}
		}

		//One frame of 1/60 s
		public static void step () {
			frame++;
			// Every frame lasts exactly 1/60 s times timeScale, unlike Unity, whose deltaTime
			// follows real frame times. At timeScale 0 no game time passes.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Input.advance();
			startDue();
			triggers();
			foreach (Component c in active<Component>()) {
				if (c is NavMeshAgent) {
					((NavMeshAgent)c).walk();
				}
				else if (c is MonoBehaviour) {
					run((MonoBehaviour)c, "Update");
				}
			}
			foreach (Routine r in routines.ToArray()) {
				if (r.frame < frame && (r.wait == 0 || (r.wait == 1 && Time.time >= r.until)) && routines.Contains(r)) {
					resume(r);
				}
			}
			startDue();
			foreach (MonoBehaviour mb in active<MonoBehaviour>()) {
				run(mb, "LateUpdate");
			}
			boxes.Clear();
			foreach (Camera cam in active<Camera>()) {
				foreach (MonoBehaviour mb in cam.gameObject.getAll<MonoBehaviour>()) {
					run(mb, "OnRenderImage", new RenderTexture(), new RenderTexture());
				}
			}
			foreach (MonoBehaviour mb in active<MonoBehaviour>()) {
				run(mb, "OnGUI");
			}
			foreach (Routine r in routines.ToArray()) {
				if (r.wait == 2 && routines.Contains(r)) {
					resume(r);
				}
			}
			foreach (KeyValuePair<Object, float> d in destroys.ToArray()) {
				if (Time.time >= d.Value) {
					destroys.Remove(d);
					destroy(d.Key);
				}
			}
			if (pendingLoad >= 0) {
				int index = pendingLoad;
				pendingLoad = -1;
				load(index);
			}
		}

		//Enabled components of type T on active objects of the scene
		internal static List<T> active<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject go in objects) {
				if (go.activeInHierarchy) {
					foreach (T c in go.getAll<T>()) {
						if (!(c is Behaviour) || ((Behaviour)(Component)c).enabled) {
							found.Add(c);
						}
					}
				}
			}
			return found;
		}

		static void startDue () {
			foreach (MonoBehaviour mb in active<MonoBehaviour>()) {
				ensureStarted(mb);
			}
		}

		static void ensureStarted (MonoBehaviour mb) {
			if (!mb.started) {
				mb.started = true;
				call(mb, "Start", null);
			}
		}

		//A callback, if the component is still there to take it
		static void run (MonoBehaviour mb, string name, params object[] args) {
			if (mb != null && mb.gameObject.activeInHierarchy && mb.enabled) {
				ensureStarted(mb);
				call(mb, name, args.Length == 0 ? null : args);
			}
		}

		//A coroutine stopped while it runs ends at its yield
		static void resume (Routine r) {
			if (r.invoke != null) {
				routines.Remove(r);
				call(r.owner, r.invoke, null);
			}
			else {
				ensureStarted(r.owner);
				if (!advance(r)) {
					routines.Remove(r);
				}
			}
		}

		//Runs a coroutine to its next yield; false once it has ended
		internal static bool advance (Routine r) {
			try {
				if (!r.body.MoveNext()) {
					return false;
				}
			}
			catch (Exception e) {
				Console.Error.WriteLine(e.ToString());
				return false;
			}
			r.frame = frame;
			WaitForSeconds seconds = r.body.Current as WaitForSeconds;
			r.wait = seconds != null ? 1 : (r.body.Current is WaitForEndOfFrame ? 2 : 0);
			r.until = seconds != null ? Time.time + seconds.seconds : 0;
			return true;
		}

		internal static MethodInfo method (Type type, string name, int arguments) {
			string key = type.FullName + "." + name + "/" + arguments;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == name && m.GetParameters().Length == arguments) {
							found = m;
						}
					}
				}
				methods[key] = found;
			}
			return found;
		}

		//Calls a method by name, private or public, as the engine's messages do; false if there is none
		internal static bool call (MonoBehaviour mb, string name, object value) {
			object[] args = value == null ? null : (value as object[] ?? new object[] { value });
			MethodInfo m = method(mb.GetType(), name, args == null ? 0 : args.Length);
			if (m == null) {
				return false;
			}
			try {
				ParameterInfo[] ps = m.GetParameters();
				for (int i = 0; i < ps.Length; i++) {
					if (args[i] is IConvertible && ps[i].ParameterType.IsPrimitive) {
						args[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
					}
				}
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException.ToString());
			}
			return true;
		}

		internal static void stop (MonoBehaviour owner) {
			routines.RemoveAll(r => r.owner == owner);
		}

		static void destroy (Object obj) {
			GameObject go = obj as GameObject;
			if ((object)go == null) {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				if (c is MonoBehaviour) {
					stop((MonoBehaviour)c);
				}
				return;
			}
			if (go.destroyed) {
				return;
			}
			for (int i = go.transform.childCount - 1; i >= 0; i--) {
				destroy(go.transform.GetChild(i).gameObject);
			}
			go.transform.parent = null;
			foreach (Component c in go.components) {
				c.destroyed = true;
				if (c is MonoBehaviour) {
					stop((MonoBehaviour)c);
				}
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		//Copies an object with its children and components; references into the original point into the copy
		internal static GameObject clone (GameObject original) {
			// Every instance field below MonoBehaviour is copied, private ones included, unlike
			// Unity's Instantiate, which copies only serialized fields.
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			holdAwake++;
			GameObject copy = copyTree(original, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				Component c = pair.Value as Component;
				if (c != null && !(c is Transform)) {
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if (t != typeof(MonoBehaviour)) {
								f.SetValue(c, remap(f.GetValue(pair.Key), map));
							}
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			holdAwake--;
			wake(copy);
			return copy;
		}

		static GameObject copyTree (GameObject original, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components) {
				if (!(c is Transform)) {
					map[c] = copy.attach((Component)Activator.CreateInstance(c.GetType()));
				}
			}
			for (int i = 0; i < original.transform.childCount; i++) {
				GameObject child = copyTree(original.transform.GetChild(i).gameObject, map);
				child.transform.parent = copy.transform;
				child.transform.localPosition = original.transform.GetChild(i).transform.localPosition;
				child.transform.localRotation = original.transform.GetChild(i).transform.localRotation;
			}
			return copy;
		}

		static object remap (object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			Object mapped;
			if (o != null && map.TryGetValue(o, out mapped)) {
				return mapped;
			}
			Object[] array = value as Object[];
			if (array != null) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++) {
					copy.SetValue(remap(array[i], map), i);
				}
				return copy;
			}
			return value;
		}

		//Trigger messages for each pair of overlapping colliders, at least one a trigger
		static void triggers () {
			// Any overlapping pair with a trigger gets messages here whether or not either object
			// has a Rigidbody. Unity sends trigger messages only when one of the pair has one.
			List<Collider> colliders = Physics.colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.overlaps(b)) {
						Tuple<Collider, Collider> pair = Tuple.Create(a, b);
						now.Add(pair);
						string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
						send(a, b, message);
						send(b, a, message);
					}
				}
			}
			foreach (Tuple<Collider, Collider> pair in touching) {
				if (!now.Contains(pair)) {
					send(pair.Item1, pair.Item2, "OnTriggerExit");
					send(pair.Item2, pair.Item1, "OnTriggerExit");
				}
			}
			touching = now;
		}

		static void send (Collider to, Collider other, string message) {
			if (to != null && to.gameObject.activeInHierarchy) {
				foreach (MonoBehaviour mb in to.gameObject.getAll<MonoBehaviour>()) {
					run(mb, message, other);
				}
			}
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode {
		/// <summary>
		/// Only five keys exist here, unlike Unity's full KeyCode list, so any other key name fails
		/// to parse.
		/// </summary>
		E, P, R, Space, Mouse0
	}

	//Fed by the start program: keys pressed, held and released, and axis values
	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> once = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static HashSet<KeyCode> up = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void reset () {
			held.Clear();
			once.Clear();
			down.Clear();
			up.Clear();
			axes.Clear();
		}

		//Down for the next frame, up the one after
		public static void press (KeyCode key) {
			once.Add(key);
		}

		public static void hold (KeyCode key) {
			held.Add(key);
		}

		public static void release (KeyCode key) {
			held.Remove(key);
		}

		public static void setAxis (string axisName, float value) {
			axes[axisName] = value;
		}

		internal static void advance () {
			HashSet<KeyCode> before = down;
			down = new HashSet<KeyCode>(held);
			down.UnionWith(once);
			once.Clear();
			before.ExceptWith(down);
			up = before;
		}

		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static bool GetKeyUp (KeyCode key) {
			return up.Contains(key);
		}

		public static bool GetMouseButton (int button) {
			// Only button 0 can ever be down, unlike Unity, where buttons 1 and 2 report the other
			// mouse buttons.
			return button == 0 && down.Contains(KeyCode.Mouse0);
		}
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loaded; } }
		public static string loadedLevelName { get { return Engine.sceneName(Engine.loaded); } }

		//Done at the end of the frame
		public static void LoadLevel (int index) {
			Engine.pendingLoad = index;
		}

		public static void LoadLevel (string name) {
			// An unknown name gives index -1, which leaves pendingLoad at -1, so nothing loads and
			// nothing is printed. Unity logs an error in this case.
			LoadLevel(Engine.sceneIndex(name));
		}
	}

	public static class Screen {
		/// <summary>
		/// A fixed 1280 by 720, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class QualitySettings {
		internal static int level = 3;

		public static int GetQualityLevel () {
			return level;
		}

		public static void SetQualityLevel (int index, bool applyExpensiveChanges) {
			level = (int)Mathf.Clamp(index, 0, 5);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public static class GUILayout {
		//Lists the text for the screen print of this frame
		public static void Box (string text) {
			// Only records the text for this frame's screen print and draws nothing, unlike
			// Unity's GUILayout.Box. Unity's GUILayout has no boxes list.
			Engine.boxes.Add(text);
		}

		public static string[] boxes { get { return Engine.boxes.ToArray(); } }
	}

	//Kept in a small file: PLAYER_PREFS names it, else playerprefs.txt beside the program
	public static class PlayerPrefs {
		static Dictionary<string, string> values = new Dictionary<string, string>();

		static string path {
			get { return Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? System.IO.Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"); }
		}

		internal static void load () {
			values.Clear();
			if (System.IO.File.Exists(path)) {
				foreach (string line in System.IO.File.ReadAllLines(path)) {
					string[] parts = line.Split('\t');
					values[parts[0]] = parts[1];
				}
			}
		}

		static void set (string key, string value) {
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) {
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			// Every set rewrites the whole file at once, unlike Unity, which holds changes in
			// memory until Save or quit.
			System.IO.File.WriteAllLines(path, lines);
		}

		public static void SetFloat (string key, float value) {
			set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void SetInt (string key, int value) {
			set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public static float GetFloat (string key) {
			return HasKey(key) ? float.Parse(values[key], System.Globalization.CultureInfo.InvariantCulture) : 0f;
		}

		public static int GetInt (string key) {
			return HasKey(key) ? (int)GetFloat(key) : 0;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey(key);
		}
	}
}
