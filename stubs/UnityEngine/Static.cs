// Stand-ins for Unity's static services: Time, Screen, Debug, Application, PlayerPrefs, Resources,
// Input (with Touch and KeyCode), IMGUI (Event, EventType, GUI) and Physics (Ray, RaycastHit).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get { return Engine.FrameSeconds * timeScale; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 320, unlike Unity, which returns the real screen size.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 320; } }
	}

	public static class Debug
	{
		public static readonly List<string> lines = new List<string>();
		public static void Log(object message)
		{
			lines.Add(message + "");
			Console.WriteLine(message);
		}
		/// <summary>
		/// Draws nothing in this stub, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static bool CanStreamedLevelBeLoaded(string name) { return Engine.scenes.ContainsKey(name); }
		public static float GetStreamProgressForLevel(string name) { return CanStreamedLevelBeLoaded(name) ? 1f : 0f; }
		public static void Quit() { Engine.Quit(); }
	}

	/// <summary>Kept in a plain text file, one "key&lt;TAB&gt;value" a line.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> _prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (_prefs != null) return _prefs;
				_prefs = new Dictionary<string, string>();
				if (File.Exists(Engine.PrefsPath))
					foreach (string line in File.ReadAllLines(Engine.PrefsPath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) _prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return _prefs;
			}
		}
		internal static void Forget() { _prefs = null; }
		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Prefs) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(Engine.PrefsPath, lines);
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static string GetString(string key) { string v; return Prefs.TryGetValue(key, out v) ? v : ""; }
		/// <summary>
		/// Writes the file on every set, whereas Unity writes at quit or on PlayerPrefs.Save.
		/// </summary>
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Prefab(path); }
		public static Object Load(string path, Type type)
		{
			GameObject g = Engine.Prefab(path);
			return g == null ? null : type.IsInstanceOfType(g) ? g : (Object)g.GetComponent(type);
		}
	}

	/// <summary>
	/// Only four arrow keys here, unlike Unity's full key set.
	/// </summary>
	public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow }

	public struct Touch
	{
	}

	public static class Input
	{
		internal static bool held, down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can report true in this stub; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public enum EventType { MouseDown, MouseUp, MouseDrag, Repaint }

	public class Event
	{
		public EventType type;
		/// <summary>Origin at the top left of the screen, as in Unity's GUI.</summary>
		public Vector2 mousePosition;
		public static Event current { get; internal set; }
	}

	public static class GUI
	{
		/// <summary>Every button drawn at the last Repaint, with its text.</summary>
		public static readonly List<KeyValuePair<Rect, string>> buttons = new List<KeyValuePair<Rect, string>>();

		public static bool Button(Rect position, string text)
		{
			Event e = Event.current;
			if (e.type == EventType.Repaint) buttons.Add(new KeyValuePair<Rect, string>(position, text));
			return e.type == EventType.MouseUp && position.Contains(e.mousePosition);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public Vector3 point;
	}

	/// <summary>Tests the colliders' x/y boxes; a ray is taken as looking along z, as a 2D camera does.</summary>
	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders(int layerMask)
		{
			foreach (GameObject g in Engine.objects.ToArray())
			{
				Collider c = g.collider;
				if (g.Live && c != null && c.enabled && (layerMask & (1 << g.layer)) != 0) yield return c;
			}
		}

		/// <summary>Every collider under the ray's x/y, nearest first.</summary>
		public static List<RaycastHit> RaycastAll(Ray ray, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask))
				if (c.Contains(ray.origin))
					hits.Add(new RaycastHit { transform = c.transform, collider = c, point = new Vector3(ray.origin.x, ray.origin.y, c.transform.position.z) });
			hits.Sort((a, b) => a.point.z.CompareTo(b.point.z));
			return hits;
		}

		/// <summary>True when a collider of the mask lies on the segment, sampled every 0.05 units.</summary>
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{
			start.z = end.z = 0;
			// Samples points along the segment, while Unity's Linecast tests the exact line.
			int steps = Math.Max(1, (int)(Vector3.Distance(start, end) / 0.05f));
			for (int i = 0; i <= steps; i++)
			{
				Vector3 p = Vector3.Lerp(start, end, i / (float)steps);
				foreach (Collider c in Colliders(layerMask)) if (c.Contains(p)) return true;
			}
			return false;
		}

		public static bool CheckSphere(Vector3 position, float radius, int layerMask)
		{
			foreach (Collider c in Colliders(layerMask))
			{
				Vector3 d = c.transform.position - position, e = c.Extents;
				// Tests a square grown by the radius around each box, not a true sphere as Unity
				// does.
				if (Math.Abs(d.x) < e.x + radius && Math.Abs(d.y) < e.y + radius) return true;
			}
			return false;
		}
	}
}
