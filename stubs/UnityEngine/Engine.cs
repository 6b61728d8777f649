// Stand-in for the Unity engine: the player loop (messages, coroutines, Invoke, Destroy, scene loads)
// and the host API that the example and the tests use in Unity's place. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double resumeAt;
		internal bool endOfFrame, done;
		internal Coroutine waitFor;
		internal long steppedFrame = -1;
	}

	public static class Engine
	{
		/// <summary>Game time of one frame, in seconds.</summary>
		public const float FrameStep = 0.02f;

		static List<GameObject> roots = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		static List<(Object target, double at)> destroys = new List<(Object, double)>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingScene;
		static bool building;
		internal static long frame;
		internal static double time, unscaledTime;

		public static string ActiveScene { get; private set; } = "";

		/// <summary>Clears every object, timer and setting, as a fresh start of the player.</summary>
		public static void Reset()
		{
			roots.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
			pendingScene = null; building = false; frame = 0; time = unscaledTime = 0;
			ActiveScene = "";
			Time.timeScale = 1; Time.deltaTime = 0;
			Screen.width = 1280; Screen.height = 800;
			Input.mousePosition = Vector3.zero; Input.mouseDown = false;
			AudioListener.volume = 1;
			PlayerPrefs.Reload();
		}

		public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

		public static void SetSaveFolder(string folder)
		{
			System.IO.Directory.CreateDirectory(folder);
			Application.persistentDataPath = folder;
			PlayerPrefs.Reload();
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>Loads a scene at once: what the player does at start and at the end of a frame.</summary>
		public static void LoadSceneNow(string name)
		{
			pendingScene = null;
			foreach (GameObject go in roots.ToList()) if (!go.keptOnLoad) DestroyNow(go);
			ActiveScene = name;
			building = true;
			builders[name]();
			building = false;
			foreach (GameObject go in roots.ToList()) if (go.activeInHierarchy) AwakeTree(go);
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		/// <summary>Marks a built object as a prefab: kept out of the scene, copied in by Instantiate.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			RemoveRoot(go);
			return go;
		}

		/// <summary>Every object of the scene, roots first, each followed by its children.</summary>
		public static IEnumerable<GameObject> SceneObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject go in roots.ToList()) AddTree(go, all);
			return all;
		}

		static void AddTree(GameObject go, List<GameObject> all)
		{
			if (go.destroyed) return;
			all.Add(go);
			foreach (Transform child in go.transform.children.ToList()) AddTree(child.gameObject, all);
		}

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go) && !go.isPrefab) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameStep);
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>One frame with the mouse pressed at a screen point.</summary>
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = true;
			Step();
			Input.mouseDown = false;
		}

		/// <summary>Physics' part: OnTriggerEnter on target with other's collider.</summary>
		public static void Touch(GameObject target, GameObject other)
		{
			Collider col = other.GetComponent<Collider>();
			// Only target's components receive OnTriggerEnter, and no collider bounds are checked;
			// Unity sends the message to both objects when their colliders actually overlap.
			foreach (Component c in target.components.ToList()) Call(c, "OnTriggerEnter", col, true);
		}

		public static void Step()
		{
			frame++;
			// Every frame lasts FrameStep scaled by timeScale, so with timeScale 1 deltaTime is
			// always 0.02 seconds; in Unity it follows the real duration of each frame.
			Time.deltaTime = FrameStep * Time.timeScale;
			time += Time.deltaTime;
			unscaledTime += FrameStep;
			foreach (GameObject go in SceneObjects())
			{
				foreach (Component c in go.components.ToList())
				{
					if (!(c is Behaviour b) || !b.enabled || c.destroyed || !go.activeInHierarchy) continue;
					if (!c.started)
					{
						c.started = true;
						Call(c, "Start", null, false);
					}
					Call(c, "Update", null, false);
				}
			}
			foreach (var inv in invokes.Where(i => i.at <= time).ToList())
			{
				invokes.Remove(inv);
				if (inv.owner) Call(inv.owner, inv.method, null, false);
			}
			RunCoroutines(false);
			RunCoroutines(true);
			foreach (var d in destroys.Where(d => d.at <= time).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.target);
			}
			if (pendingScene != null) LoadSceneNow(pendingScene);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.endOfFrame != endOfFrame || co.steppedFrame == frame && !endOfFrame) continue;
				if (co.waitFor != null && !co.waitFor.done || co.resumeAt > time) continue;
				Resume(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			co.steppedFrame = frame;
			co.endOfFrame = false; co.waitFor = null;
			while (true)
			{
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext())
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object current = top.Current;
				if (current is WaitForSeconds w) { co.resumeAt = time + w.seconds; return; }
				if (current is WaitForEndOfFrame) { co.endOfFrame = true; return; }
				if (current is Coroutine other) { co.waitFor = other; return; }
				if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
				// A yielded WWW is skipped at once, so the coroutine goes on within the same
				// frame; Unity pauses the coroutine there until the download finishes.
				if (current is WWW) continue;
				return;
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay) { invokes.Add((owner, method, time + delay)); }

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (!ReferenceEquals(obj, null)) destroys.Add((obj, time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = obj as GameObject ?? (obj as Transform)?.gameObject;
			if (go == null) return;
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			roots.Remove(go);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		/// <summary>Awake on every component of an active object that has not had it yet.</summary>
		internal static void AwakeTree(GameObject go)
		{
			if (building || go.isPrefab || !go.activeInHierarchy || !IsInScene(go)) return;
			foreach (Component c in go.components.ToList())
			{
				if (c.awoken) continue;
				c.awoken = true;
				Call(c, "Awake", null, false);
			}
			foreach (Transform child in go.transform.children.ToList()) AwakeTree(child.gameObject);
		}

		static bool IsInScene(GameObject go) { return roots.Contains(go.transform.root.gameObject); }

		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in go.components.ToList()) received |= Call(c, name, arg, hasArg);
			// The missing receiver is printed as a plain log line; Unity reports it as an error.
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + name + " has no receiver!");
		}

		/// <summary>Calls a message by name, private and inherited ones too; an IEnumerator result runs as a coroutine.</summary>
		static bool Call(Component c, string name, object arg, bool hasArg)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			object result = m.Invoke(c, args);
			if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			return true;
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		/// <summary>Instantiate: copies an object with its children and components into the scene;
		/// references into the original point into the copy.</summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (object o in map.Values) if (o is Component c) FixReferences(c, map);
			AddRoot(copy);
			AwakeTree(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = (GameObject)Copy(source);
			copy.isPrefab = false; copy.keptOnLoad = false;
			copy.components = new List<Component>();
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component cc = (Component)Copy(c);
				cc.awoken = cc.started = false;
				cc.gameObject = copy;
				map[c] = cc;
				copy.components.Add(cc);
			}
			copy.transform.parentTransform = null;
			copy.transform.children = new List<Transform>();
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static object Copy(object o)
		{
			// This is a memberwise copy, so private and non-serialized fields keep their values
			// and fields such as a List<T> stay shared with the original. Unity's Instantiate
			// copies only serialized fields, and it gives the copy its own lists.
			return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
		}

		static void FixReferences(Component c, Dictionary<object, object> map)
		{
			if (c is Transform) return;
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object && map.TryGetValue(value, out object mapped)) f.SetValue(c, mapped);
					else if (value is Array array && !(value is string))
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object o && map.TryGetValue(o, out object m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
				}
			}
		}
	}
}
