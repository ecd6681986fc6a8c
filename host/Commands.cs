// The typed commands that stand for the player's taps and the system's events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// F parses with the invariant culture, so "1.5" reads the same on any machine. A malformed
	/// number throws FormatException, which Program's read loop prints as a "?" line.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Run(string line, TextWriter output)
	{
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops runs of
		// spaces, so "tap  10 20" gives three words. A missing argument throws
		// IndexOutOfRangeException, which Program also catches.
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0]) {
		case "tap": Tap(F(w[1]), F(w[2])); break;
		// The remaining words are joined again, so a name with spaces such as "Enemy1 target"
		// reaches GameObject.Find whole.
		case "press": Press(string.Join(" ", w.Skip(1)), output); break;
		// Each pointer command runs one frame after it, so the scripts' Update sees the input.
		case "down": Engine.Down(F(w[1]), F(w[2])); Engine.Frame(); break;
		case "drag": Engine.Drag(F(w[1]), F(w[2])); Engine.Frame(); break;
		case "up": Engine.Up(F(w[1]), F(w[2])); Engine.Frame(); break;
		case "key":
			// "Arrow" is appended and case is ignored: "key left down" presses LeftArrow. Any
			// third word but "down" releases the key, and an unknown name throws
			// ArgumentException.
			Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1] + "Arrow", true), w[2] == "down");
			Engine.Frame();
			break;
		case "wait": Engine.Wait(F(w[1])); break;
		case "pause": Engine.Pause(true); break;
		case "resume": Engine.Pause(false); break;
		case "scene": Engine.LoadLevel(w[1]); break;
		case "show": Show(output); break;
		case "objects":
			foreach (GameObject g in Engine.Objects)
				output.WriteLine(g.name + " " + g.transform.position + Angle(g));
			break;
		case "seed": UnityEngine.Random.seed = int.Parse(w[1]); break;
		case "quit": Engine.Quit(); break;
		// An unknown command is reported on the output rather than thrown, so the loop goes on.
		default: output.WriteLine("? unknown command " + w[0]); break;
		}
	}

	static string Angle(GameObject g)
	{
		float a = g.transform.rotation.eulerAngles.z;
		// Angles within 0.05 degrees of 0 or 360 print nothing: 359.97 gives "", while 90.2 gives
		// " angle 90".
		return a < 0.05f || a > 359.95f ? "" : " angle " + a.ToString("F0", CultureInfo.InvariantCulture);
	}

	public static void Tap(float x, float y)
	{
		// Press and release fall in separate frames, so UIManager's Update sees GetMouseButtonDown
		// and then GetMouseButtonUp. The same position keeps the distance at 0, within
		// DragThreshold, so the release counts as a TAP.
		Engine.Down(x, y);
		Engine.Frame();
		Engine.Up(x, y);
		Engine.Frame();
	}

	/// <summary>A tap at the screen position of the active object of that name.</summary>
	public static void Press(string name, TextWriter output)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) { output.WriteLine("? no active object " + name); return; }
		// Taps are in screen pixels, so the object's world position goes through the main camera
		// first.
		Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
		Tap(p.x, p.y);
	}

	public static void Show(TextWriter output)
	{
		foreach (GameObject g in Engine.Objects) {
			SpriteText text = g.GetComponent<SpriteText>();
			if (text != null) output.WriteLine("text " + g.name + ": " + text.Text);
			UIStateToggleBtn toggle = g.GetComponent<UIStateToggleBtn>();
			if (toggle != null) output.WriteLine("toggle " + g.name + ": " + toggle.StateName + (toggle.controlIsEnabled ? "" : " (disabled)"));
			UIPanel panel = g.GetComponent<UIPanel>();
			if (panel != null) output.WriteLine("panel " + g.name + ": " + (panel.shown ? "shown" : "hidden"));
			PackedSprite sprite = g.GetComponent<PackedSprite>();
			if (sprite != null) output.WriteLine("sprite " + g.name + ": " + sprite.currentAnim);
			// Objects without a renderer get only the component lines above, with no hidden or
			// offset lines.
			if (g.renderer == null) continue;
			if (!g.renderer.enabled) output.WriteLine("hidden " + g.name);
			foreach (KeyValuePair<string, Vector2> offset in g.renderer.material.offsets) output.WriteLine("offset " + g.name + " " + offset.Key + ": " + offset.Value);
		}
		foreach (KeyValuePair<Rect, string> button in GUI.buttons) output.WriteLine("button: " + button.Value);
		output.WriteLine("timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		output.WriteLine("vibrations: " + iPhoneUtils.vibrations);
	}
}
