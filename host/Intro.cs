// Scene "intro": the title screen; any tap loads the menu, and a second camera switches itself off.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterIntro()
	{
		Engine.RegisterScene("intro", () => {
			MainCamera(0, 0, 5);
			UIManager();
			Make("title", 0, 0);
			new GameObject("IntroControl").AddComponent<IntroControl>();
			GameObject second = new GameObject("Camera2");
			second.transform.position = new Vector3(0, 0, -10);
			second.AddComponent<Camera>();
			second.AddComponent<CameraMove>();
		});
	}
}
