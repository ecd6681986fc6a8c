// Stand-in for the A* pathfinding library's grid search (AstarPath, GridGraph, Seeker, Path, Int3,
// Mathfx): written from the scripts' calls; a real A* search over the grid's connections.
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

/// <summary>Holds the scene's graphs and scans them in Awake.</summary>
public class AstarPath : MonoBehaviour
{
	public static AstarPath active;
	public NavGraph[] graphs = new NavGraph[0];

	void Awake()
	{
		active = this;
		foreach (NavGraph g in graphs) g.Scan();
	}
}

namespace Pathfinding
{
	public delegate void OnPathDelegate(Path p);

	/// <summary>A point in whole hundredths of a world unit.</summary>
	public struct Int3
	{
		public const int Precision = 100;
		public int x, y, z;
		public Int3(int x, int y, int z) { this.x = x; this.y = y; this.z = z; }
		public static explicit operator Int3(Vector3 v)
		{
			return new Int3(Mathf.RoundToInt(v.x * Precision), Mathf.RoundToInt(v.y * Precision), Mathf.RoundToInt(v.z * Precision));
		}
		public static explicit operator Vector3(Int3 i) { return new Vector3(i.x, i.y, i.z) / Precision; }
	}

	public class Node
	{
		public Int3 position;
		public bool walkable = true;
		public List<Node> connections = new List<Node>();
	}

	public abstract class NavGraph
	{
		public Node[] nodes = new Node[0];
		public abstract void Scan();
	}

	/// <summary>width x depth nodes one world unit apart, in rows from the bottom: nodes[y * width + x],
	/// node 0 at origin.</summary>
	public class GridGraph : NavGraph
	{
		public int width;
		public int depth;
		public Vector3 origin;

		/// <summary>Every node walkable, each joined to its walkable neighbours left, right, up and down.</summary>
		public override void Scan()
		{
			nodes = new Node[width * depth];
			for (int y = 0; y < depth; y++)
				for (int x = 0; x < width; x++)
					nodes[y * width + x] = new Node { position = (Int3)(origin + new Vector3(x, y, 0)) };
			for (int y = 0; y < depth; y++)
				for (int x = 0; x < width; x++)
					foreach (Node n in Neighbours(x, y))
						if (n.walkable && nodes[y * width + x].walkable) nodes[y * width + x].connections.Add(n);
		}

		protected IEnumerable<Node> Neighbours(int x, int y)
		{
			if (x > 0) yield return nodes[y * width + x - 1];
			if (x < width - 1) yield return nodes[y * width + x + 1];
			if (y > 0) yield return nodes[(y - 1) * width + x];
			if (y < depth - 1) yield return nodes[(y + 1) * width + x];
		}
	}

	public class Path
	{
		public Vector3[] vectorPath = new Vector3[0];
		public bool error;
	}

	/// <summary>Searches the first graph of AstarPath.active.</summary>
	public class Seeker : MonoBehaviour
	{
		public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
		{
			Path p = Search(AstarPath.active.graphs[0], start, end);
			if (callback != null) callback(p);
			return p;
		}

		static Node Nearest(NavGraph graph, Vector3 point)
		{
			Node best = null;
			float bestDist = float.PositiveInfinity;
			foreach (Node n in graph.nodes) {
				float d = ((Vector3)n.position - new Vector3(point.x, point.y, 0)).sqrMagnitude;
				if (n.walkable && d < bestDist) { bestDist = d; best = n; }
			}
			return best;
		}

		static float Cost(Node a, Node b) { return Vector3.Distance((Vector3)a.position, (Vector3)b.position); }

		/// <summary>A* from the node nearest start to the node nearest end; error when no way joins them.</summary>
		public static Path Search(NavGraph graph, Vector3 start, Vector3 end)
		{
			Node from = Nearest(graph, start), to = Nearest(graph, end);
			Path path = new Path { error = true };
			if (from == null || to == null) return path;
			Dictionary<Node, float> g = new Dictionary<Node, float> { { from, 0f } };
			Dictionary<Node, Node> came = new Dictionary<Node, Node>();
			List<Node> open = new List<Node> { from };
			HashSet<Node> closed = new HashSet<Node>();
			while (open.Count > 0) {
				Node cur = open[0];
				foreach (Node n in open) if (g[n] + Cost(n, to) < g[cur] + Cost(cur, to)) cur = n;
				if (cur == to) {
					List<Vector3> points = new List<Vector3>();
					for (Node n = to; n != null; n = came.ContainsKey(n) ? came[n] : null) points.Insert(0, (Vector3)n.position);
					path.vectorPath = points.ToArray();
					path.error = false;
					return path;
				}
				open.Remove(cur);
				closed.Add(cur);
				foreach (Node n in cur.connections) {
					if (closed.Contains(n)) continue;
					float cost = g[cur] + Cost(cur, n);
					float old;
					if (g.TryGetValue(n, out old) && old <= cost) continue;
					g[n] = cost;
					came[n] = cur;
					if (!open.Contains(n)) open.Add(n);
				}
			}
			return path;
		}
	}

	public static class Mathfx
	{
		/// <summary>Distance from p to the segment a-b.</summary>
		public static float DistancePointSegmentStrict(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float len = ab.sqrMagnitude;
			float t = len == 0f ? 0f : Mathf.Clamp01(((p.x - a.x) * ab.x + (p.y - a.y) * ab.y + (p.z - a.z) * ab.z) / len);
			return Vector3.Distance(a + ab * t, p);
		}
	}
}
