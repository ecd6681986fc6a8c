// Stand-in for the iTween library's path movement (iTween.Hash, iTween.MoveTo, iTweenPath):
// written from the scripts' calls, moving objects along scene paths for real.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A running MoveTo: carries its object from where it was onto the path and along it at an
/// even speed in the given scaled time, then sends onComplete once.</summary>
public class iTween : MonoBehaviour
{
	Vector3[] _points;
	float _time;
	float _elapsed;
	string _onComplete;
	bool _done;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		foreach (Component c in target.GetComponents<iTween>()) {
			((iTween)c)._done = true;
			Destroy(c);
		}
		Vector3[] path = (Vector3[])args["path"];
		iTween tween = target.AddComponent<iTween>();
		tween._points = new Vector3[path.Length + 1];
		tween._points[0] = target.transform.position;
		path.CopyTo(tween._points, 1);
		tween._time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		tween._onComplete = args["onComplete"] as string;
	}

	void Update()
	{
		if (_done) return;
		_elapsed += Time.deltaTime;
		float length = 0f;
		for (int i = 1; i < _points.Length; i++) length += Vector3.Distance(_points[i - 1], _points[i]);
		float along = _time <= 0f ? length : length * Mathf.Min(1f, _elapsed / _time);
		transform.position = PointAt(along);
		if (_elapsed < _time) return;
		_done = true;
		Destroy(this);
		if (_onComplete != null) gameObject.SendMessage(_onComplete);
	}

	Vector3 PointAt(float along)
	{
		for (int i = 1; i < _points.Length; i++) {
			float seg = Vector3.Distance(_points[i - 1], _points[i]);
			if (along <= seg && seg > 0f) return Vector3.Lerp(_points[i - 1], _points[i], along / seg);
			along -= seg;
		}
		return _points[_points.Length - 1];
	}
}

/// <summary>A named path laid in the scene.</summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	/// <summary>The nodes of the active scene path of that name, or null.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (GameObject g in Engine.Objects)
			foreach (iTweenPath p in g.GetComponents<iTweenPath>())
				if (p.pathName == requestedName) return p.nodes.ToArray();
		return null;
	}
}
