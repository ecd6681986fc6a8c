// Scene "touch": route drawing. The main camera carries MyTouch_CS; pressing the player and dragging
// draws its route on the player's LineRenderer, and the flag marks the route's end.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterTouch()
	{
		Engine.RegisterScene("touch", () => {
			Camera cam = MainCamera(0, 0, 5);
			GameObject player = new GameObject("player");
			player.tag = "Player";
			player.AddComponent<LineRenderer>();
			cam.gameObject.AddComponent<MyTouch_CS>().flags = Make("flag", 4, 3);
		});
	}
}
