// Scene "ladder": a small level of ground (G), ladder (H) and rope (~) tiles with an upper floor
// reached by the ladder; a player up there, two enemies below that find their way to it, the buttons
// that switch the enemies' behaviour, and pickups.
using UnityEngine;
using Pathfinding;

public static partial class Scenes
{
	static partial void RegisterLadder()
	{
		Engine.RegisterScene("ladder", () => {
			MainCamera(6.5f, 2f, 5f);
			string[] level = {
				"G.......~~...G",
				"G..HGGGG..GG.G",
				"G..H.........G",
				"G..H.........G",
				"GGGGGGGGGGGGGG",
			};
			string[] names = { "ground", "ladder", "rope" };
			int[] layers = { xa.groundLayer, xa.ladderLayer, xa.ropeLayer };
			for (int y = 0; y < level.Length; y++)
				for (int x = 0; x < level[0].Length; x++) {
					int t = "GH~".IndexOf(level[level.Length - 1 - y][x]);
					if (t >= 0) Box(names[t], x, y, 1, 1).layer = layers[t];
				}
			new GameObject("A*").AddComponent<AstarPath>().graphs = new NavGraph[] {
				new MyGridGraph { width = level[0].Length, depth = level.Length, origin = Vector3.zero }
			};

			Player player = Box("Player", 5, 4, 0.8f, 0.8f).AddComponent<Player>();
			Enemy[] enemies = new Enemy[2];
			for (int i = 0; i < 2; i++) {
				Enemy e = enemies[i] = Make("Enemy" + (i + 1), 1 + 10 * i, 1).AddComponent<Enemy>();
				e.player = player;
				e.playerTr = player.transform;
				e.target = new GameObject(e.name + " target").transform;
			}
			new GameObject("ChangeBehaviorGUI").AddComponent<ChangeBehaviorGUI>().enemies = enemies;

			float[] pickups = { 9, 4, 11, 4, 7, 1 };
			for (int i = 0; i < pickups.Length; i += 2) {
				GameObject g = Box("Pickup" + (i / 2 + 1), pickups[i], pickups[i + 1], 0.5f, 0.5f);
				g.tag = "Pickup";
				g.AddComponent<Pickup>();
			}
		});
	}
}
