using Pathfinding;
using UnityEngine;
using Xunit;

public class LadderTests : HostTest
{
	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	static void AssertNear(float x, float y, string name, float within)
	{
		Assert.True(Vector3.Distance(new Vector3(x, y, 0), At(name)) < within, name + " at " + At(name));
	}

	[Fact]
	public void EnemiesClimbToThePlayerAndFollowItWhenItMoves()
	{
		Run("scene ladder", "wait 0.1");
		// Lode Runner mode: first for the nearest place on the player's row, then for the player
		Assert.Equal(new Vector3(3, 4, 0), At("Enemy1 target"));
		Assert.Equal(new Vector3(11, 4, 0), At("Enemy2 target"));
		Run("wait 1");
		Assert.Equal(3f, At("Enemy1").x);
		Assert.InRange(At("Enemy1").y, 2f, 3.5f);
		Run("wait 7");
		AssertNear(5, 4, "Enemy1", 1f);
		AssertNear(5, 4, "Enemy2", 1f);

		// once at the player standing at the upper floor's end, they stay by it on its row
		Run("key Right down", "wait 1.5", "key Right up", "wait 8");
		for (int i = 0; i < 20; i++) {
			Run("wait 0.2");
			AssertNear(At("Player").x, 4, "Enemy1", 1.2f);
			AssertNear(At("Player").x, 4, "Enemy2", 1.2f);
		}

		Run("key Right down", "wait 1.5", "key Right up", "wait 6");
		AssertNear(12, 1, "Player", 0.01f);
		AssertNear(12, 1, "Enemy1", 1f);
		AssertNear(12, 1, "Enemy2", 1f);
	}

	[Fact]
	public void ButtonsShowEachEnemysModeAndSwitchIt()
	{
		string shown = Run("scene ladder", "wait 0.1", "show");
		Assert.Contains("button: Enemy1: LODE_RUNNER_CLONE", shown);
		Assert.Contains("button: Enemy2: LODE_RUNNER_CLONE", shown);

		shown = Run("tap 200 285", "wait 0.2", "show");
		Assert.Contains("button: Enemy1: ASTAR_TO_PLAYER", shown);
		Assert.Contains("button: Enemy2: LODE_RUNNER_CLONE", shown);
		// straight for the player, while the other still heads for a place on its row
		Assert.Equal(At("Player"), At("Enemy1 target"));
		Assert.NotEqual(At("Player"), At("Enemy2 target"));
		Run("wait 5");
		AssertNear(5, 4, "Enemy1", 1f);

		shown = Run("tap 200 255", "show");
		Assert.Contains("button: Enemy2: ASTAR_TO_PLAYER", shown);
		Assert.Equal(ENEMY_AI.ASTAR_TO_PLAYER, Find<Enemy>("Enemy2").enemyAI);
	}

	[Fact]
	public void PlayerWalksClimbsAndPicksUpWhatItTouches()
	{
		Run("scene ladder", "key Left down", "wait 0.46", "key Left up", "key Down down", "wait 1", "key Down up");
		AssertNear(3, 1, "Player", 0.01f);
		Run("key Up down", "wait 1", "key Up up");
		AssertNear(3, 4, "Player", 0.01f);
		// along the floor and the rope, over the pickups up there
		Run("key Right down", "wait 2", "key Right up");
		AssertNear(11, 4, "Player", 0.1f);
		foreach (string name in new[] { "Pickup1", "Pickup2" }) {
			Assert.False(Find<Renderer>(name).enabled);
			Assert.Equal("Untagged", GameObject.Find(name).tag);
		}
		Assert.True(Find<Renderer>("Pickup3").enabled);
		Assert.Equal("Pickup", GameObject.Find("Pickup3").tag);
	}

	[Fact]
	public void LevelRules()
	{
		Engine.LoadLevel("ladder");
		NavGraph gg = AstarPath.active.graphs[0];
		// up by the ladder, not through the upper floor
		Path up = Seeker.Search(gg, new Vector3(6, 1, 0), new Vector3(6, 4, 0));
		Assert.False(up.error);
		Assert.Equal(10, up.vectorPath.Length);
		Assert.Contains(new Vector3(3, 2, 0), up.vectorPath);
		// down a fall lane, but not up it
		Assert.Equal(4, Seeker.Search(gg, new Vector3(12, 4, 0), new Vector3(12, 1, 0)).vectorPath.Length);
		Assert.DoesNotContain(new Vector3(12, 2, 0), Seeker.Search(gg, new Vector3(12, 1, 0), new Vector3(12, 4, 0)).vectorPath);
		// a fall lane beside the ladder's top is reached from nowhere
		Assert.True(Seeker.Search(gg, new Vector3(12, 1, 0), new Vector3(1, 4, 0)).error);

		// stepping off the upper floor's edge: straight down, onto the ground below
		GameObject.Find("Player").transform.position = new Vector3(11, 4, 0);
		Run("key Right down", "wait 0.2", "key Right up", "wait 0.1");
		Assert.Equal(12f, At("Player").x);
		Assert.InRange(At("Player").y, 3f, 3.9f);
		Run("wait 1");
		AssertNear(12, 1, "Player", 0.001f);

		Assert.True(xa.IsGroundBetween(new Vector3(5, 1, 0), new Vector3(5, 4, 0)));
		Assert.False(xa.IsGroundBetween(new Vector3(4, 4, 0), new Vector3(11, 4, 0)));
	}
}
