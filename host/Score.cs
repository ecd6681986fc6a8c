// Scene "score": the stage and challenge records; a tap returns to the menu.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterScore()
	{
		Engine.RegisterScene("score", () => {
			MainCamera(0, 0, 5);
			UIManager();
			new GameObject("ScoreControl").AddComponent<ScoreControl>();
			string[] rows = { "Level", "Bonus", "Score", "Total" };
			for (int i = 0; i < rows.Length; i++) {
				Text("Stage" + rows[i], -3, 3 - 2 * i);
				Text("Challenge" + rows[i], 3, 3 - 2 * i);
			}
			new GameObject("LoadMenu").AddComponent<LoadMenu>();
		});
	}
}
