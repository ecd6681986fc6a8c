// Scene "menu": mode buttons, the sound and vibration toggles, the stage-select grid built from the
// prefab "MenuX/stageBtn", a tank that turns toward taps, and a scrolling background.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterMenu()
	{
		Engine.RegisterPrefab("MenuX/stageBtn", () => {
			GameObject btn = Box("stageBtn", 0, 0, 1.2f, 1.2f);
			btn.AddComponent<UIStateToggleBtn>().states = new string[] { "victory", "next", "locked" };
			Child(btn, Text("levelText", 0, 0).gameObject);
			return btn;
		});

		Engine.RegisterScene("menu", () => {
			MainCamera(0, 0, 5);
			UIManager();
			Make("background", 0, 0).AddComponent<BackgroundScroll>().scrollSpeed = 0.1f;
			MenuControl menu = new GameObject("MenuControl").AddComponent<MenuControl>();
			Make("tank", 0, -4).AddComponent<TankForIntro>();
			Button("StageButton", -5.5f, -4, menu, "OnStageMode");
			Button("ChallengeButton", -3f, -4, menu, "OnChallengeMode");
			OptionControl options = new GameObject("OptionControl").AddComponent<OptionControl>();
			options.soundObj = Toggle("Sound", 3f, -4, options, "SoundBtn", "on", "off");
			options.vibObj = Toggle("Vib", 5.5f, -4, options, "VibrationBtn", "on", "off");
			new GameObject("StageBtn").AddComponent<StageBtn>();
		});
	}
}
