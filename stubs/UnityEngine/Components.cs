// Stand-ins for Unity's built-in components and devices: Camera, Renderer, Material, LineRenderer,
// AudioSource, AudioClip, Rigidbody, Collider and BoxCollider, iPhoneUtils. Devices only record what
// they were told, so the host's `show` and the tests can read it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				// Skips the Camera's enabled flag, unlike Unity, whose Camera.main gives only an
				// enabled camera tagged MainCamera.
				foreach (GameObject g in Engine.objects)
					if (g.Live && g.tag == "MainCamera" && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * HalfWidth,
			                   c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2f * HalfWidth) + 0.5f) * Screen.width,
			                   ((p.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 o = ScreenToWorldPoint(p);
			o.z = transform.position.z;
			return new Ray(o, Vector3.forward);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material
	{
		public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public Color startColor, endColor;
		public float startWidth, endWidth;

		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		/// <summary>An index past the vertex count is only logged, as the engine does.</summary>
		public void SetPosition(int index, Vector3 position)
		{
			if (index >= 0 && index < positions.Length) positions[index] = position;
			else Debug.Log("LineRenderer.SetPosition: index " + index + " out of bounds");
		}
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public int playCount;
		public static readonly List<Vector3> clipsPlayedAt = new List<Vector3>();

		public void Play() { playCount++; }
		/// <summary>
		/// Only records the position, unlike Unity, which makes a temporary object with an
		/// AudioSource that plays the clip.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { clipsPlayedAt.Add(position); }
	}

	public static class iPhoneUtils
	{
		public static int vibrations;
		public static void Vibrate() { vibrations++; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public float mass = 1f;
		public bool useGravity = true;
		public bool freezeRotation;
		internal Vector3 force = Vector3.zero;

		public void AddForce(Vector3 f) { force += f; }

		internal void Step(float dt)
		{
			if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
			velocity += force / mass * dt;
			force = Vector3.zero;
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual Vector3 Extents { get { return Vector3.zero; } }

		internal bool Contains(Vector3 p)
		{
			Vector3 c = transform.position, e = Extents;
			return System.Math.Abs(p.x - c.x) <= e.x && System.Math.Abs(p.y - c.y) <= e.y;
		}
		internal bool Overlaps(Collider o)
		{
			Vector3 a = transform.position, b = o.transform.position, ea = Extents, eb = o.Extents;
			// Tests x and y only, as axis-aligned boxes that take no account of z, rotation or
			// scale, unlike Unity's 3D colliders, which do.
			return System.Math.Abs(a.x - b.x) <= ea.x + eb.x && System.Math.Abs(a.y - b.y) <= ea.y + eb.y;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Extents { get { return size / 2f; } }
	}
}
