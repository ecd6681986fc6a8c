/*
 * Drives a scene through HostTest's Run with scripted pointer commands and waits. It then checks
 * the player, the player's LineRenderer points and the flag, all in world units. Most tests first
 * call Draw, then test play, pause, extending from the flag, ignored input or the vibration count.
 */
using UnityEngine;
using Xunit;

public class TouchTests : HostTest
{
	// 32 pixels to the world unit; the player starts at (0, 0), screen (240, 160); Play at (35, 295), Pause at (35, 255).
	static Vector3 Player() { return GameObject.FindWithTag("Player").transform.position; }
	static Vector3[] Line() { return GameObject.FindWithTag("Player").GetComponent<LineRenderer>().positions; }
	static Vector3 Flag() { return GameObject.Find("flag").transform.position; }

	static void Near(float x, float y, float z, Vector3 actual, float within = 0.01f)
	{
		Assert.True(Vector3.Distance(new Vector3(x, y, z), actual) < within, "expected (" + x + ", " + y + ", " + z + "), was " + actual);
	}

	/// <summary>A route from the player right to (2, 0), then up to (2, 2).</summary>
	void Draw()
	{
		// Screen x 304 is (304 - 240) / 32 = 2 units right of the player. Screen y 224 later gives
		// 2 units up.
		Run("scene touch", "down 240 160", "drag 240 160", "drag 304 160");
		Near(2, 0, 0, Line()[0]);
		Run("drag 304 224", "up 304 224");
	}

	[Fact]
	public void DrawingFromThePlayerLaysTheLineAlongThePointerAndPutsTheFlagAtItsEnd()
	{
		Draw();
		// Index 0 holds the newest point, so the corner (2, 0) has moved to index 2.
		Near(2, 2, 0, Line()[0]);
		Near(2, 0, 0, Line()[2]);
		Near(2, 2, 1, Flag());

		// Pressing the player again starts a fresh route, whose first point takes index 0.
		Run("down 240 160", "wait 7", "drag 304 160", "up 304 160");
		Near(2, 0, 0, Line()[0]);
		Assert.DoesNotContain(Debug.lines, l => l.StartsWith("LineRenderer.SetPosition"));
	}

	[Fact]
	public void PlayWalksThePlayerAlongTheRouteAndClearsItAtTheEnd()
	{
		Draw();
		Run("tap 35 295", "wait 0.1");
		Near(0.36f, 0, 0, Player());
		Run("wait 1");
		Near(2, 2, 0, Player(), 0.1f);
		// Once the route is walked, every line point collapses onto the player.
		Assert.All(Line(), p => Near(Player().x, Player().y, 0, p));
		Near(2, 2, 5, Flag());
	}

	[Fact]
	public void PauseStopsThePlayerAndPlayGoesOnFromThere()
	{
		Draw();
		Run("tap 35 295", "tap 35 255", "wait 0.1");
		Vector3 stop = Player();
		Assert.True(stop.x > 0.1f && stop.x < 1);
		Run("wait 0.5");
		Assert.Equal(stop, Player());
		Run("tap 35 295", "wait 0.02");
		Near(stop.x + 0.09f, 0, 0, Player());
	}

	[Fact]
	public void PressingTheFlagExtendsTheRoute()
	{
		Draw();
		Run("down 304 224", "drag 336 224", "up 336 224");
		// Dragging from the flag to x 336 adds points ahead of the old ones, which pushes the
		// corner (2, 0) from index 2 to index 4.
		Near(3, 2, 0, Line()[0]);
		Near(2, 0, 0, Line()[4]);
		Near(3, 2, 1, Flag());
		Run("tap 35 295", "wait 1.5");
		Near(3, 2, 0, Player(), 0.1f);
	}

	[Fact]
	public void PlayWithoutARouteAndAPressAwayFromPlayerAndFlagDoNothing()
	{
		Run("scene touch", "tap 35 295", "wait 0.1");
		Near(0, 0, 0, Player());
		Run("down 100 100", "drag 150 100", "up 150 100", "wait 0.1");
		Assert.All(Line(), p => Near(0, 0, 0, p));
		// With no route drawn, the flag stays at (4, 3, 0).
		Near(4, 3, 0, Flag());
		Run("down 240 160", "up 240 160", "tap 35 295", "wait 0.1");
		Near(0, 0, 0, Player());
	}

	[Fact]
	public void TheVibrateButtonVibratesOncePerPress()
	{
		Run("scene vibrate", "tap 50 295", "tap 50 295", "tap 200 200");
		Assert.Equal(2, iPhoneUtils.vibrations);
	}
}
