// Stand-in for the Unity engine's player loop: scene loading, lifecycle messages and coroutines (object lifetime
// and Instantiate are in Objects.cs). Engine itself is not a Unity API: it holds the hooks the player and tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		public static Action<int> SceneSetup;
		public static bool QuitRequested;
		public static string LastUrl;
		public static readonly List<Exception> Errors = new List<Exception>();

		public static int SceneIndex { get; private set; } = -1;
		public static string DataDir { get; private set; } = ReadDataDir();
		public static float UnscaledDeltaTime { get { return 1f / 60f; } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static bool loading;
		internal static int frameCount;
		internal static double time;
		internal static int pendingScene = -1;
		internal static AsyncOperation pendingAsync;
		internal static GameObject touched;
		internal static bool touchDown;
		internal static bool backDown;

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed && !o.IsAsset).ToList(); } }

		public static IEnumerable<Component> ComponentsOf(GameObject go) { return go.components.ToList(); }

		public static IEnumerable<KeyValuePair<string, string>> Prefs { get { return PlayerPrefs.Values.ToList(); } }

		static string ReadDataDir()
		{
			string d = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR");
			return string.IsNullOrEmpty(d) ? Directory.GetCurrentDirectory() : d;
		}

		public static void Reset()
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				foreach (Component c in o.components)
					c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			prefabs.Clear();
			Resources.cache.Clear();
			Errors.Clear();
			loading = false;
			frameCount = 0;
			time = 0;
			Time.timeScale = 1f;
			pendingScene = -1;
			pendingAsync = null;
			SceneIndex = -1;
			touched = null;
			touchDown = false;
			backDown = false;
			Input.mousePosition = Vector3.zero;
			QuitRequested = false;
			LastUrl = null;
			Application.targetFrameRate = -1;
			Social.Active = null;
			UnityEngine.Random.rng = new System.Random();
			DataDir = ReadDataDir();
			PlayerPrefs.Load();
		}

		public static void Load(int index)
		{
			pendingScene = -1;
			pendingAsync = null;
			FlushDestroys();
			foreach (GameObject o in objects.ToArray())
			{
				if (!o.destroyed && (object)o.tr.parentTr == null && !o.kept && !o.assetRoot)
					DestroyNow(o);
			}
			Compact();
			SceneIndex = index;
			loading = true;
			try
			{
				if (SceneSetup != null)
					SceneSetup(index);
			}
			finally
			{
				loading = false;
			}
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour m in list)
			{
				if (!m.destroyed && !m.awoken && m.go.activeInHierarchy)
				{
					m.awoken = true;
					Call(m, "Awake");
				}
			}
			foreach (MonoBehaviour m in list)
				UpdateState(m);
		}

		public static void Frame()
		{
			if (pendingScene >= 0)
				Load(pendingScene);
			else if (pendingAsync != null && pendingAsync.allowSceneActivation)
			{
				AsyncOperation op = pendingAsync;
				Load(op.scene);
				op.progress = 1f;
				op.isDone = true;
			}
			frameCount++;
			foreach (MonoBehaviour m in behaviours.ToArray())
			{
				if (!m.started && Live(m))
				{
					m.started = true;
					Call(m, "Start");
				}
			}
			// FixedUpdate is sent at most once per frame, and only while timeScale is above zero,
			// unlike Unity, which runs it on its own fixed timestep zero or more times per frame.
			if (Time.timeScale > 0f)
				Message("FixedUpdate");
			Message("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.stopped || c.owner.destroyed || !c.owner.go.activeInHierarchy)
					c.stopped = true;
				else if (frameCount > c.yieldFrame && time + 1e-6 >= c.resumeTime)
					Step(c);
			}
			coroutines.RemoveAll(c => c.stopped);
			Message("LateUpdate");
			FlushDestroys();
			time += Time.deltaTime;
			touchDown = false;
			touched = null;
			backDown = false;
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds * 60f - 1e-3);
			for (int i = 0; i < n; i++)
				Frame();
		}

		public static GameObject NewPrefab(string resourcePath)
		{
			GameObject go = new GameObject(resourcePath.Substring(resourcePath.LastIndexOf('/') + 1));
			go.assetRoot = true;
			prefabs[resourcePath] = go;
			return go;
		}

		public static void Touch(GameObject go)
		{
			touched = go;
			touchDown = true;
			Input.mousePosition = go.transform.position;
		}

		public static void PressBack() { backDown = true; }

		/// <summary>
		/// A method that no component has is skipped silently, unlike Unity's SendMessage, which by
		/// default logs an error when there is no receiver.
		/// </summary>
		public static void SendMessage(GameObject go, string method, params object[] args)
		{
			if (args == null)
				args = new object[0];
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
				{
					MethodInfo mi = FindMethod(c.GetType(), method, args.Length);
					if (mi == null && args.Length > 0)
						mi = FindMethod(c.GetType(), method, 0);
					if (mi != null)
						Invoke(mi, c, mi.GetParameters().Length == 0 ? null : args);
				}
			}
		}

		// ---- lifecycle ----

		static bool Live(MonoBehaviour m) { return !m.destroyed && m.awoken && m.enabledFlag && m.go.activeInHierarchy; }

		static void Message(string name)
		{
			foreach (MonoBehaviour m in behaviours.ToArray())
			{
				if (m.started && Live(m))
					Call(m, name);
			}
		}

		internal static void Refresh(GameObject go)
		{
			if (loading || go.destroyed)
				return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour)
					UpdateState((MonoBehaviour)c);
			}
			foreach (Transform t in go.tr.children.ToArray())
				Refresh(t.go);
		}

		internal static void UpdateState(MonoBehaviour m)
		{
			if (loading || m.destroyed)
				return;
			bool active = m.go.activeInHierarchy;
			if (!m.awoken && active)
			{
				m.awoken = true;
				Call(m, "Awake");
				active = m.go.activeInHierarchy;
			}
			if (!active)
				StopCoroutines(m);
			bool live = Live(m);
			if (live && !m.onEnabled)
			{
				m.onEnabled = true;
				Call(m, "OnEnable");
			}
			else if (!live && m.onEnabled)
			{
				m.onEnabled = false;
				Call(m, "OnDisable");
			}
		}

		static MethodInfo FindMethod(Type type, string name, int argc)
		{
			string key = type.FullName + ":" + name + ":" + argc;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name == name && mi.GetParameters().Length == argc)
					{
						found = mi;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		static void Call(MonoBehaviour m, string name)
		{
			MethodInfo mi = FindMethod(m.GetType(), name, 0);
			if (mi != null)
				Invoke(mi, m, null);
		}

		static object Invoke(MethodInfo mi, object target, object[] args)
		{
			try
			{
				return mi.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
				return null;
			}
		}

		// As in the engine, an exception in a message or coroutine is logged and the frame goes on.
		static void Report(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		// ---- coroutines ----

		internal static void Step(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more || c.stopped)
			{
				c.stopped = true;
				return;
			}
			c.yieldFrame = frameCount;
			// Any yielded value other than WaitForSeconds, a yielded Coroutine included, resumes
			// on the next frame, whereas Unity waits for a yielded Coroutine to finish first.
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.resumeTime = w != null ? time + w.seconds : 0;
		}

		internal static void StopCoroutines(MonoBehaviour m)
		{
			foreach (Coroutine c in coroutines)
			{
				if (c.owner == (object)m)
					c.stopped = true;
			}
		}
	}
}
