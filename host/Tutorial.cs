// Scene "tutorial": pages "1" to "6" side by side; next and back ride on the camera.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterTutorial()
	{
		Engine.RegisterScene("tutorial", () => {
			Camera cam = MainCamera(0, 0, 5);
			UIManager();
			TutorialBtn tutorial = new GameObject("TutorialBtn").AddComponent<TutorialBtn>();
			GameObject[] pages = new GameObject[6];
			// The pages are named "1" to "6" and placed at x 0, 20, 40, 60, 80 and 100.
			for (int i = 0; i < 6; i++) pages[i] = Make((i + 1).ToString(), 20 * i, 0);
			tutorial.t1 = pages[0]; tutorial.t2 = pages[1]; tutorial.t3 = pages[2];
			tutorial.t4 = pages[3]; tutorial.t5 = pages[4]; tutorial.t6 = pages[5];
			// Parented to the camera, the back and next buttons move with it from page to page.
			Child(cam.gameObject, Button("back", -5.5f, -4, tutorial, "back").gameObject);
			Child(cam.gameObject, Button("next", 5.5f, -4, tutorial, "next").gameObject);
		});
	}
}
