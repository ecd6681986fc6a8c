// Stand-in for the Unity engine's player loop, scene loading and asset store; the host's and the
// tests' handle. One frame is 0.02 s of unscaled time. In a frame: Start for new behaviours, input
// made current, fixed steps (FixedUpdate, rigidbodies, triggers), Update, coroutines and Invoke
// calls, OnGUI (the frame's mouse event, then Repaint), due destroys, then a pending level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameSeconds = 0.02f;
		const float Eps = 1e-4f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		static readonly List<MonoBehaviour> awakeQueue = new List<MonoBehaviour>();
		static readonly Queue<InputEvent> inputs = new Queue<InputEvent>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static float fixedTime;
		static bool sceneBuilding, cloning;
		internal static bool buildingPrefab;
		internal static string pendingLevel;
		internal static bool quitRequested;

		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }
		class InputEvent { public EventType? pointer; public Vector3 pos; public KeyCode key; public bool keyDown; }

		/// <summary>Where PlayerPrefs are kept.</summary>
		public static string PrefsPath = "playerprefs.txt";
		static int frameCount;
		/// <summary>Exceptions thrown by scripts: logged and skipped, as the engine does.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static bool QuitRequested { get { return quitRequested; } }
		public static IEnumerable<GameObject> Objects { get { return objects.FindAll(g => g.Live); } }

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }
		public static void RegisterPrefab(string path, Func<GameObject> builder) { prefabBuilders[path] = builder; }

		/// <summary>Everything back to a fresh start, registrations kept; PlayerPrefs read from prefsPath.</summary>
		public static void Reset(string prefsPath)
		{
			foreach (GameObject g in objects.ToArray()) DestroyNow(g);
			objects.Clear(); behaviours.Clear(); pendingDestroy.Clear(); coroutines.Clear(); invokes.Clear();
			prefabs.Clear(); awakeQueue.Clear(); inputs.Clear(); touching.Clear(); errors.Clear();
			Debug.lines.Clear(); GUI.buttons.Clear(); AudioSource.clipsPlayedAt.Clear();
			iPhoneUtils.vibrations = 0;
			Input.keys.Clear(); Input.held = Input.down = Input.up = false; Input.mousePosition = Vector3.zero;
			Time.time = 0; Time.timeScale = 1f; fixedTime = 0; frameCount = 0;
			pendingLevel = null; quitRequested = false;
			PrefsPath = prefsPath;
			PlayerPrefs.Forget();
		}

		/// <summary>Loads a scene at once: every scene object goes, the builder runs, then Awake.</summary>
		public static void LoadLevel(string name)
		{
			if (!scenes.ContainsKey(name)) throw new ArgumentException("no scene " + name);
			pendingLevel = null;
			foreach (GameObject g in objects.ToArray()) DestroyNow(g);
			coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear(); touching.Clear();
			Application.loadedLevelName = name;
			sceneBuilding = true;
			try { scenes[name](); }
			finally { sceneBuilding = false; }
			List<MonoBehaviour> queue = new List<MonoBehaviour>(awakeQueue);
			awakeQueue.Clear();
			foreach (MonoBehaviour mb in queue) Awake(mb);
		}

		public static void Down(float x, float y) { Pointer(EventType.MouseDown, x, y); }
		public static void Drag(float x, float y) { Pointer(EventType.MouseDrag, x, y); }
		public static void Up(float x, float y) { Pointer(EventType.MouseUp, x, y); }
		static void Pointer(EventType t, float x, float y) { inputs.Enqueue(new InputEvent { pointer = t, pos = new Vector3(x, y, 0) }); }
		public static void Key(KeyCode key, bool down) { inputs.Enqueue(new InputEvent { key = key, keyDown = down }); }

		/// <summary>The system pausing or resuming the app.</summary>
		public static void Pause(bool pause)
		{
			foreach (MonoBehaviour mb in Live()) Call(mb, "OnApplicationPause", pause);
		}

		/// <summary>OnApplicationQuit to every behaviour, before the host ends.</summary>
		public static void Quit()
		{
			if (quitRequested) return;
			quitRequested = true;
			foreach (MonoBehaviour mb in Live()) Call(mb, "OnApplicationQuit");
		}

		public static void Wait(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / FrameSeconds - Eps);
			for (int i = 0; i < n && !quitRequested; i++) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;

			foreach (MonoBehaviour mb in Live())
				if (mb.enabled && !mb.started)
				{
					if (!mb.awoken) Awake(mb);
					mb.started = true;
					Call(mb, "Start");
				}

			Event evt = ApplyInput();

			fixedTime += Time.deltaTime;
			while (fixedTime >= FrameSeconds - Eps)
			{
				fixedTime -= FrameSeconds;
				FixedStep();
			}

			foreach (MonoBehaviour mb in Live()) if (mb.enabled && mb.started) Call(mb, "Update");

			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner == null) { coroutines.Remove(co); continue; }
				if (co.owner.gameObject.Live && frameCount >= co.resumeFrame && Time.time >= co.resumeAt - Eps && !Step(co))
					coroutines.Remove(co);
			}
			foreach (Invocation inv in invokes.ToArray())
				if (Time.time >= inv.at - Eps)
				{
					invokes.Remove(inv);
					if (inv.owner != null) Call(inv.owner, inv.method);
				}

			// No Layout events are sent, unlike Unity, which sends OnGUI a Layout event before
			// each other GUI event.
			if (evt != null) Gui(evt);
			GUI.buttons.Clear();
			Gui(new Event { type = EventType.Repaint, mousePosition = GuiPoint(Input.mousePosition) });

			foreach (Object o in pendingDestroy.ToArray())
				if (o.destroyAt <= Time.time + Eps)
				{
					pendingDestroy.Remove(o);
					DestroyNow(o);
				}

			if (pendingLevel != null) LoadLevel(pendingLevel);
		}

		static List<MonoBehaviour> Live() { return behaviours.FindAll(mb => !mb.destroyed && mb.gameObject.Live); }

		static Vector2 GuiPoint(Vector3 p) { return new Vector2(p.x, Screen.height - p.y); }

		static void Gui(Event e)
		{
			Event.current = e;
			foreach (MonoBehaviour mb in Live()) if (mb.enabled && mb.started) Call(mb, "OnGUI");
		}

		static Event ApplyInput()
		{
			Input.down = Input.up = false;
			while (inputs.Count > 0)
			{
				InputEvent ie = inputs.Dequeue();
				if (ie.pointer == null)
				{
					if (ie.keyDown) Input.keys.Add(ie.key); else Input.keys.Remove(ie.key);
					continue;
				}
				Input.mousePosition = ie.pos;
				if (ie.pointer == EventType.MouseDown) Input.held = Input.down = true;
				if (ie.pointer == EventType.MouseUp) { Input.held = false; Input.up = true; }
				return new Event { type = ie.pointer.Value, mousePosition = GuiPoint(ie.pos) };
			}
			return null;
		}

		static void FixedStep()
		{
			foreach (MonoBehaviour mb in Live()) if (mb.enabled && mb.started) Call(mb, "FixedUpdate");
			foreach (GameObject g in objects.ToArray())
			{
				Rigidbody rb = g.Live ? g.rigidbody : null;
				if (rb != null) rb.Step(FrameSeconds);
			}
			List<Collider> cols = new List<Collider>(Physics.Colliders(-1));
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					if (!cols[i].Overlaps(cols[j])) continue;
					now.Add((cols[i], cols[j]));
					if (touching.Contains((cols[i], cols[j]))) continue;
					// Any two overlapping colliders get OnTriggerEnter here, and only that
					// message. Unity also needs a Rigidbody on one side and a collider marked as a
					// trigger. It sends OnTriggerStay and OnTriggerExit too, and this stub never
					// sends those.
					Trigger(cols[i], cols[j]);
					Trigger(cols[j], cols[i]);
				}
			touching = now;
		}

		static void Trigger(Collider self, Collider other)
		{
			if (!self.gameObject.Live) return;
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Call(c, "OnTriggerEnter", other);
		}

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed || !mb.gameObject.Live) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			behaviours.Add(mb);
			if (sceneBuilding) awakeQueue.Add(mb);
			else if (!cloning) Awake(mb);
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		internal static bool Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e) { Error(e); return false; }
			WaitForSeconds w = co.routine.Current as WaitForSeconds;
			co.resumeFrame = frameCount + 1;
			co.resumeAt = w == null ? 0f : Time.time + w.seconds;
			return true;
		}

		/// <summary>Calls a method by name, whatever its access, on target's class or a base; nothing when there is none.</summary>
		public static void Call(object target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m == null) return;
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Error(e.InnerException); }
		}

		static MethodInfo Method(Type type, string name, int argc)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name + "/" + argc), out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argc) { found = m; break; }
			methods[(type, name + "/" + argc)] = found;
			return found;
		}

		static void Error(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine(e);
		}

		internal static GameObject Prefab(string path)
		{
			GameObject g;
			if (prefabs.TryGetValue(path, out g)) return g;
			Func<GameObject> builder;
			if (!prefabBuilders.TryGetValue(path, out builder)) return null;
			bool was = buildingPrefab;
			buildingPrefab = true;
			try { g = builder(); }
			finally { buildingPrefab = was; }
			prefabs[path] = g;
			return g;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			cloning = true;
			try
			{
				copy = CopyTree(src, null, map);
				foreach (KeyValuePair<Object, Object> kv in map)
					if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);
			}
			finally { cloning = false; }
			copy.name = src.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (Object o in map.Values)
				if (o is MonoBehaviour mb)
				{
					if (sceneBuilding) awakeQueue.Add(mb); else Awake(mb);
				}
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			bool was = buildingPrefab;
			buildingPrefab = false;
			GameObject g = new GameObject(src.name);
			buildingPrefab = was;
			g.tag = src.tag; g.layer = src.layer; g.active = src.active;
			map[src] = g;
			map[src.transform] = g.transform;
			Transform t = g.transform, st = src.transform;
			if (parent != null) { t.parent = parent; }
			t.localPosition = parent == null ? st.position : st.localPosition;
			t.localRotation = parent == null ? st.rotation : st.localRotation;
			t.localScale = st.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.go = g;
				g.components.Add(n);
				map[c] = n;
				Added(n);
			}
			foreach (Transform child in st.children.ToArray())
				if (!child.destroyed) CopyTree(child.gameObject, t, map);
			return g;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				if (t != typeof(MonoBehaviour))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (v is Array a)
			{
				Array c = (Array)a.Clone();
				for (int i = 0; i < c.Length; i++) c.SetValue(CopyValue(c.GetValue(i), map), i);
				return c;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				IList c = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) c.Add(CopyValue(e, map));
				return c;
			}
			if (v is Material) return new Material();
			return v;
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in g.components) { c.destroyed = true; if (c is MonoBehaviour mb) behaviours.Remove(mb); }
				Transform p = g.transform.parent;
				if (p != null) p.children.Remove(g.transform);
				objects.Remove(g);
				g.destroyed = true;
				return;
			}
			Component comp = (Component)o;
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
			if (comp is MonoBehaviour b) behaviours.Remove(b);
		}
	}
}
