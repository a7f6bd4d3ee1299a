// Stand-in for the Unity engine (UnityEngine): the player loop that a host drives frame by frame, scenes, time, input and the application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		internal static string levelToLoad;
		internal static bool quitting;

		// the input of the coming frames, set by the host
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static KeyCode key;

		internal static int frameCount { get; private set; }
		public static bool hasQuit { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return objects.Where(go => go.activeInHierarchy); } }

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		// a fresh start of the player at the named scene
		public static void Start(string scene)
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); destroys.Clear(); routines.Clear();
			// The culture is forced to invariant here, so numbers always print and parse with a
			// dot. Unity leaves the system culture as it is.
			CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			// The seed is fixed at 0 on every start, so every run gets the same random values.
			// Unity seeds its generator differently on each run.
			Random.rng = new System.Random(0);
			Time.realtimeSinceStartup = Time.time = Time.deltaTime = Time.smoothDeltaTime = 0;
			Time.timeScale = 1;
			mousePosition = Vector3.zero; mouseButton = false; key = KeyCode.None;
			Input.Next(mousePosition, false, KeyCode.None);
			PlayerPrefs.Reload();
			frameCount = 0; hasQuit = quitting = false; levelToLoad = null;
			Load(scene);
		}

		public static void Frame(float seconds)
		{
			frameCount++;
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.Next(mousePosition, mouseButton, key);
			foreach (MonoBehaviour b in Behaviours())
				if (Runs(b) && !b.started) { Awake(b); b.started = true; Call(b, "Start"); }
			Physics.Step(Time.deltaTime);
			Each("Update");
			foreach (Routine r in routines.ToArray()) r.Step();
			Each("LateUpdate");
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			if (levelToLoad != null) { string name = levelToLoad; levelToLoad = null; Load(name); }
			if (quitting) Quit();
		}

		public static void Quit()
		{
			if (hasQuit) return;
			hasQuit = true;
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b)) Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		static void Load(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			foreach (GameObject go in objects.ToArray())
				if (ReferenceEquals(go.transform.parent, null) && !go.kept && go.hideFlags == HideFlags.None) DestroyNow(go);
			Application.loadedLevelName = name;
			Console.WriteLine("[scene] " + name);
			int first = objects.Count;
			building = true;
			try { build(); } finally { building = false; }
			foreach (MonoBehaviour b in objects.Skip(first).SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray())
				if (b && b.gameObject.activeInHierarchy) Awake(b);
		}

		static List<MonoBehaviour> Behaviours() { return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList(); }
		static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }
		static void Each(string message) { foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, message); }
		static void Awake(MonoBehaviour b) { if (!b.awoken) { b.awoken = true; Call(b, "Awake"); } }

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (!building && b != null && c.gameObject.activeInHierarchy) Awake(b);
		}

		internal static Type FindType(string name) { return typeof(Object).Assembly.GetType("UnityEngine." + name); }

		// an exception in a script is logged and the game goes on, as in Unity
		internal static void Call(MonoBehaviour b, string name, object arg = null)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		internal static void Send(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) if (Runs(b)) Call(b, message, arg);
		}

		internal static void DestroyLater(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, t > 0 ? Time.time + t : float.NegativeInfinity)); }

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (!(obj is GameObject || obj is Component)) { obj.destroyed = true; return; } // an asset: a mesh, a material
			GameObject go = obj as GameObject;
			if (ReferenceEquals(go, null))
			{
				Component c = (Component)obj;
				Destroyed(c);
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray()) Destroyed(c);
			go.destroyed = true;
			go.transform.SetParent(null);
			objects.Remove(go);
		}

		static void Destroyed(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.awoken)
			{
				if (Runs(b)) Call(b, "OnDisable");
				Call(b, "OnDestroy");
			}
			c.destroyed = true;
		}

		// copies the object with its children and components, and their public and [SerializeField] fields
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool was = building;
			building = true;
			GameObject copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var pair in map.ToArray()) if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			building = was;
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>()) Added(b);
			return map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, self = source.self };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.SetParent(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					n.go = go;
					go.components.Add(n);
					map[c] = n;
				}
			foreach (Transform child in source.transform.children.ToArray()) Clone(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					bool serialized = engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || !serialized) continue;
					if (!(ft.IsValueType || ft == typeof(string) || ft.IsArray || typeof(Object).IsAssignableFrom(ft))) continue;
					object v = f.GetValue(from);
					Object o = v as Object;
					if (!ReferenceEquals(o, null) && map.ContainsKey(o)) v = map[o];
					else if (v is Array) v = ((Array)v).Clone();
					f.SetValue(to, v);
				}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it)
		{
			Routine r = new Routine { owner = owner, it = it };
			routines.Add(r);
			r.Step();
			return new Coroutine();
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			Func<bool> ready;

			public void Step()
			{
				// A routine stops as soon as its owner is merely disabled. In Unity, disabling a
				// behaviour does not stop its coroutines; only deactivating or destroying its
				// object does.
				if (!Runs(owner)) { routines.Remove(this); return; }
				if (ready != null && !ready()) return;
				bool more = false;
				try { more = it.MoveNext(); }
				catch (Exception e) { Debug.Log(e); }
				if (!more) { routines.Remove(this); return; }
				WaitForSeconds wait = it.Current as WaitForSeconds;
				WWW www = it.Current as WWW;
				int frame = frameCount;
				float until = wait == null ? 0 : Time.time + wait.seconds;
				if (wait != null) ready = () => Time.time >= until;
				else if (www != null) ready = () => www.isDone;
				else ready = () => frameCount > frame;
			}
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		// simulated: the host advances it frame by frame
		public static float realtimeSinceStartup { get; internal set; }
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float timeScale { get; set; }
	}

	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space }

	public static class Input
	{
		static bool held, down, up;
		static KeyCode key, lastKey;
		public static Vector3 mousePosition { get; private set; }

		internal static void Next(Vector3 mouse, bool button, KeyCode k)
		{
			down = button && !held;
			up = !button && held;
			held = button;
			mousePosition = mouse;
			lastKey = key;
			key = k;
		}

		/// <summary>
		/// Only the left button (0) is tracked here. Buttons 1 and 2 always read false, unlike in
		/// Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && k == key && k != lastKey; }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew,
		Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak,
		Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Setting targetFrameRate has no effect here, because the host decides the frame times. In
		/// Unity it paces the frames.
		/// </summary>
		public static int targetFrameRate { get; set; }

		// from the process's language (LANG)
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.')[0];
				SystemLanguage language;
				try { if (lang.Length > 1 && Enum.TryParse(new CultureInfo(lang).EnglishName.Split(' ')[0], out language)) return language; }
				catch (CultureNotFoundException) { }
				return SystemLanguage.Unknown;
			}
		}

		// switches at the end of the frame
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
		/// <summary>
		/// The link is only printed here, while Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
		public static void Quit() { Console.WriteLine("[quit]"); Host.quitting = true; }
	}

	public struct Resolution { public int width, height; }

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 1024 by 768 here, while Unity reports the real window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
