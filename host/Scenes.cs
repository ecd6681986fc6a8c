// The scenes and prefabs of the game, built in code: plain objects carrying the project's
// components, with blank placeholders (a Renderer and a box size) where the art would be.
// Each scene registers itself in its own file through one of the partial methods below.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		RegisterIntro();
		RegisterMenu();
		RegisterScore();
		RegisterTutorial();
		RegisterScene1();
		RegisterLadder();
		RegisterTouch();
		RegisterVibrate();
	}

	static partial void RegisterIntro();
	static partial void RegisterMenu();
	static partial void RegisterScore();
	static partial void RegisterTutorial();
	static partial void RegisterScene1();
	static partial void RegisterLadder();
	static partial void RegisterTouch();
	static partial void RegisterVibrate();

	/// <summary>An object at x, y with a blank placeholder renderer.</summary>
	public static GameObject Make(string name, float x, float y)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Renderer>();
		return g;
	}

	/// <summary>A placeholder with a box of that size, which taps and triggers meet.</summary>
	public static GameObject Box(string name, float x, float y, float w, float h)
	{
		GameObject g = Make(name, x, y);
		g.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		return g;
	}

	public static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}

	public static Camera MainCamera(float x, float y, float size)
	{
		GameObject g = new GameObject("Main Camera");
		g.tag = "MainCamera";
		g.transform.position = new Vector3(x, y, -10);
		Camera cam = g.AddComponent<Camera>();
		cam.orthographicSize = size;
		return cam;
	}

	public static UIManager UIManager()
	{
		return new GameObject("UIManager").AddComponent<UIManager>();
	}

	public static UIButton Button(string name, float x, float y, MonoBehaviour script, string method)
	{
		UIButton b = Box(name, x, y, 1.5f, 0.8f).AddComponent<UIButton>();
		b.scriptWithMethodToInvoke = script;
		b.methodToInvoke = method;
		return b;
	}

	public static UIStateToggleBtn Toggle(string name, float x, float y, MonoBehaviour script, string method, params string[] states)
	{
		UIStateToggleBtn t = Box(name, x, y, 1.5f, 0.8f).AddComponent<UIStateToggleBtn>();
		t.scriptWithMethodToInvoke = script;
		t.methodToInvoke = method;
		t.states = states;
		return t;
	}

	public static SpriteText Text(string name, float x, float y)
	{
		return Make(name, x, y).AddComponent<SpriteText>();
	}
}
