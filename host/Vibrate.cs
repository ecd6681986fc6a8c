// Scene "vibrate": one button that vibrates the device.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterVibrate()
	{
		Engine.RegisterScene("vibrate", () => {
			MainCamera(0, 0, 5);
			new GameObject("VirbrateTest").AddComponent<VirbrateTest>();
		});
	}
}
