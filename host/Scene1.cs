// Scene "scene1", the game round, and the prefabs it loads under the Resources paths that
// DataModeler's data and the scripts name. The camera sees x -15..15, y -10..10; the tanks stand at
// the bottom left, enemies come in from the right along MyPath1 to MyPath5.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Gives the source a blank clip, so the scripts that play it have a clip to play.
	/// </summary>
	static AudioSource Audio(GameObject g)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = new AudioClip();
		return source;
	}

	/// <summary>
	/// Takes x, y pairs at z 0: Path("MyPath4", 16, 3, -2, 3, -3, 12) gives the nodes (16,3),
	/// (-2,3) and (-3,12). An odd count reads xy[i + 1] past the end and throws.
	/// </summary>
	static void Path(string name, params float[] xy)
	{
		iTweenPath path = new GameObject(name).AddComponent<iTweenPath>();
		// pathName matches the object's name, so the path can be looked up by the same string.
		path.pathName = name;
		for (int i = 0; i < xy.Length; i += 2) path.nodes.Add(new Vector3(xy[i], xy[i + 1], 0));
	}

	/// <summary>A blank plate named "UIPanel", a name that ButtonEventManager counts as a control,
	/// laid just in front of a control: a tap there meets the plate first and fires nothing, and still
	/// clicks the control.</summary>
	static void Plate(UIButton control)
	{
		Vector3 p = control.transform.position;
		// The world position is set after parenting, so the plate keeps z -0.1, nearer the camera
		// at z -10 than the control at 0. Its box is the size Button gives the control.
		Child(control.gameObject, Box("UIPanel", p.x, p.y, 1.5f, 0.8f)).transform.position = new Vector3(p.x, p.y, -0.1f);
	}

	static void RegisterScene1Prefabs()
	{
		for (int i = 0; i < 3; i++) {
			string dir = "Game/Player/Player" + i + "/";
			// Each builder captures its own copy of i. The lambdas run only when a prefab is
			// loaded, and the shared loop variable would hold 3 by then.
			int idx = i;
			Engine.RegisterPrefab(dir + "player" + i, () => {
				GameObject tank = Box("player" + idx, 0, 0, 2, 1);
				// The "front" child sits just beyond the right edge of the 2-wide box, since the
				// half-width is 1 and the offset is 1.2.
				Child(tank, new GameObject("front")).transform.localPosition = new Vector3(1.2f, 0.3f, 0);
				tank.AddComponent<TankFire>().snd = new AudioClip();
				tank.AddComponent<TankMovement>();
				tank.AddComponent<TankCollision>();
				return tank;
			});
			Engine.RegisterPrefab(dir + "bomb", () => {
				GameObject bomb = Box("bomb", 0, 0, 0.5f, 0.5f);
				bomb.tag = "Bomb";
				// With gravity off the bomb does not fall on its own.
				bomb.AddComponent<Rigidbody>().useGravity = false;
				bomb.AddComponent<BombMovement>();
				return bomb;
			});
			Engine.RegisterPrefab(dir + "spark", () => Make("spark", 0, 0));
			Engine.RegisterPrefab(dir + "explore", () => Make("explore", 0, 0));
		}
		Engine.RegisterPrefab("Game/Touch/touch", () => Make("touch", 0, 0));
		Engine.RegisterPrefab("Game/Player/HPGuage/hpguage", () => {
			GameObject gauge = Make("hpguage", 0, 0);
			gauge.AddComponent<PackedSprite>();
			return gauge;
		});

		for (int i = 0; i < 7; i++) {
			string dir = "Game/Enemy/Enemy" + i + "/";
			int idx = i;
			Engine.RegisterPrefab(dir + "enemy" + i, () => {
				GameObject enemy = Box("enemy" + idx, 0, 0, 2, 1.2f);
				Audio(enemy);
				Child(enemy, Make("hpenemy", 0, 1)).AddComponent<PackedSprite>();
				// This "front" sits just below the 1.2-high box, whose half-height is 0.6 against
				// an offset of -0.9.
				Child(enemy, new GameObject("front")).transform.localPosition = new Vector3(0, -0.9f, 0);
				enemy.AddComponent<EnemyCollision>().snd = new AudioClip();
				enemy.AddComponent<EnemyFire>();
				enemy.AddComponent<EnemyMovement>();
				return enemy;
			});
			Engine.RegisterPrefab(dir + "fire", () => {
				GameObject fire = Box("fire", 0, 0, 0.4f, 0.4f);
				fire.tag = "DragonFire";
				fire.AddComponent<Rigidbody>();
				fire.AddComponent<BulletDestroyer>();
				return fire;
			});
			Engine.RegisterPrefab(dir + "explore", () => Make("explore", 0, 0));
		}
		Engine.RegisterPrefab("Game/Enemy/Score/score", () => {
			GameObject score = Make("score", 0, 0);
			score.AddComponent<PackedSprite>();
			score.AddComponent<ScoreMovement>();
			return score;
		});

		for (int i = 0; i < 3; i++) {
			string dir = "Game/Bonus/Bonus" + i + "/";
			int idx = i;
			Engine.RegisterPrefab(dir + "bonus" + i, () => {
				// idx 0, 1 and 2 place the bonuses at x -8, -4 and 0, at y 10, the top edge of the
				// camera's view.
				GameObject bonus = Box("bonus" + idx, -8 + 4 * idx, 10, 1.5f, 1.5f);
				bonus.AddComponent<Bonus1Collision>();
				bonus.AddComponent<Bonus1Movement>();
				return bonus;
			});
			Engine.RegisterPrefab(dir + "bonuseffect" + i, () => {
				GameObject effect = Make("bonuseffect" + idx, 0, 0);
				Audio(effect);
				effect.AddComponent<BonusSound>();
				return effect;
			});
		}

		Engine.RegisterPrefab("Game/AirAttack/airattack", () => {
			// Starts at (-16, 8), the first node of AttackPath. The missile below likewise starts
			// at the first node of MissilePath.
			GameObject plane = Make("airattack", -16, 8);
			Audio(plane);
			plane.AddComponent<AttackToPath>();
			return plane;
		});
		Engine.RegisterPrefab("Game/AirAttack/missile", () => {
			GameObject missile = Make("missile", -12, -6);
			Audio(missile);
			missile.AddComponent<MissileToPath>();
			return missile;
		});
		// The box is centred at (0, 4) and spans x -16..16 and y -3..11.
		Engine.RegisterPrefab("Game/AirAttack/explore", () => Box("explore", 0, 4, 32, 14));

		// All seventeen castle paths share one builder. It does not use i, so capturing the loop
		// variable is harmless here.
		for (int i = 1; i <= 17; i++)
			Engine.RegisterPrefab("Background/Castle/castle" + i, () => Make("castle", 0, 0));
	}

	static partial void RegisterScene1()
	{
		// The prefabs are registered before the scene, so they exist by the time the scene's
		// scripts load them.
		RegisterScene1Prefabs();
		Engine.RegisterScene("scene1", () => {
			new GameObject("SceneConfig").AddComponent<SceneConfig>();
			MainCamera(0, 0, 10);
			UIManager();

			// GameController, ScoringCalc, ButtonEventManager, OptionControl and
			// ApplicationControl all sit on the one "GameMain" object.
			GameObject main = new GameObject("GameMain");
			GameController game = main.AddComponent<GameController>();
			main.AddComponent<ScoringCalc>();
			ButtonEventManager events = main.AddComponent<ButtonEventManager>();
			OptionControl options = main.AddComponent<OptionControl>();
			ApplicationControl app = main.AddComponent<ApplicationControl>();
			app.resumeBtn = Button("resume", 0, -1, app, "click");
			Plate(app.resumeBtn);

			for (int i = 0; i < 3; i++) Make("guide" + i, -12 + 3 * i, -8);
			Make("Monster", -14, 9); Text("MonsterCount", -11, 9);
			Make("Metal", -7, 9); Text("MetalCount", -5, 9);
			Make("score", -1, 9); Text("scoreCount", 1, 9);
			Text("BulletCount", 4, 9);

			// The toggles run along y -9 at x 0 to 12 in steps of 2. A click steps the state and
			// then calls the method, so itembtn cycles State 1, State 2, State 3 and back to State
			// 1.
			Toggle("playbtn", 0, -9, events, "OnGamePlay", "play", "pause");
			Toggle("gamespeedbtn", 2, -9, events, "OnGameSpeedChange", "x1", "x2");
			Toggle("enemyspeedbtn", 4, -9, events, "OnGameEnemyCreateSpeedChange", "normal", "fast");
			Toggle("shotmodebtn", 6, -9, events, "OnShotModeChange", "touch", "path");
			Toggle("itembtn", 8, -9, events, "OnGameAirAttack", "State 1", "State 2", "State 3");
			Toggle("upgrade1btn", 10, -9, events, "OnGameUpgrade1Change", "State 1", "State 2");
			Toggle("upgrade2btn", 12, -9, events, "OnGameUpgrade2Change", "State 1", "State 2");
			// With a single state, (0 + 1) % 1 keeps it at "options". Each click still brings in
			// OptionPanel through panelToBringIn.
			UIStateToggleBtn optionsBtn = Toggle("optionsbtn", 14, 9, events, "OnClickOptionButton", "options");

			GameObject panels = new GameObject("UIPanelManager");
			game.panel = panels.AddComponent<UIPanelManager>();
			GameObject result = Child(panels, new GameObject("ResultPanel"));
			// Hidden at the start, so its buttons fail IsShown, which checks every ancestor panel,
			// and taps do not click them.
			result.AddComponent<UIPanel>().shown = false;
			Child(result, Make("YouLostLabel", 0, 4));
			Child(result, Make("YouWinLabel", 0, 4));
			Child(result, Button("MenuButton", -4, -3, events, "OnGameMenu").gameObject);
			Child(result, Button("RetryButton", 0, -3, events, "OnClickRetryButton").gameObject);
			Child(result, Button("NextButton", 4, -3, events, "OnClickNextButton").gameObject);
			string[] labels = { "Level", "Bonus", "Score", "TotalScore" };
			for (int i = 0; i < labels.Length; i++) {
				// Rows fall at y 2, 1, 0 and -1, as pairs such as "LevelLabel" at x -3 and
				// "CurrLevelLabel" at x 3.
				Child(result, Text(labels[i] + "Label", -3, 2 - i).gameObject);
				Child(result, Text("Curr" + labels[i] + "Label", 3, 2 - i).gameObject);
			}
			GameObject optionPanel = Child(panels, new GameObject("OptionPanel"));
			UIPanel option = optionPanel.AddComponent<UIPanel>();
			option.shown = false;
			optionsBtn.panelToBringIn = option;
			options.soundObj = Toggle("sound", -2, -4, options, "SoundBtn", "on", "off");
			options.vibObj = Toggle("vib", 2, -4, options, "VibrationBtn", "on", "off");
			// The toggles are built at the top level and then moved under OptionPanel, so they are
			// clickable only while that panel is shown.
			Child(optionPanel, options.soundObj.gameObject);
			Child(optionPanel, options.vibObj.gameObject);
			UIButton exit = Button("exit", 0, -5.5f, events, "OnClickExitButton");
			// Click dismisses the panel first and then calls OnClickExitButton.
			exit.panelToDismiss = option;
			Plate(exit);
			Child(optionPanel, exit.gameObject);

			// Each enemy path starts at x 16, just outside the view's right edge at 15.
			Path("MyPath1", 16, 7, 0, 5, -8, 6, -10, 12);
			Path("MyPath2", 16, 5, 5, 3, -5, 6, -6, 12);
			Path("MyPath3", 16, 8, -10, 3, -14, 3, -16, 8);
			Path("MyPath4", 16, 3, -2, 3, -3, 12);
			Path("MyPath5", 16, 6, -16, 6);
			Path("AttackPath", -16, 8, 0, 9, 16, 8);
			Path("MissilePath", -12, -6, -4, 2, 0, 4);
		});
	}
}
