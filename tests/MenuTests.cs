/*
 * Drives the intro, menu, score and tutorial scenes through typed commands and checks the scene
 * objects, the static game state and what DataModeler saved. Each test begins on a fresh engine
 * with its own prefs file. Some tests reset the engine partway through while keeping that file, to
 * show that saved values come back into a newly loaded scene. Taps on objects are aimed through
 * the main camera, so they land on the object wherever the scene places it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	/// <summary>
	/// Gives the screen point of a named object through the main camera, ready to pass to a "tap x
	/// y" command.
	/// </summary>
	static Vector3 ScreenOf(string name) { return Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position); }

	[Fact]
	public void IntroTapLoadsMenuAndSecondCameraSwitchesOffAfterThreeSeconds()
	{
		// The second camera is still there at 2.9 s and gone by 3.1 s, which pins its switch-off
		// to about three seconds.
		Run("scene intro", "wait 2.9");
		Assert.NotNull(GameObject.Find("Camera2"));
		Run("wait 0.2");
		Assert.Null(GameObject.Find("Camera2"));
		Run("tap 240 160");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void StageAndChallengeButtonsSaveTheMode()
	{
		Run("scene menu", "press StageButton");
		Assert.Equal("1", DataModeler.LoadGameMode().mode);
		Run("press ChallengeButton");
		Assert.Equal("2", DataModeler.LoadGameMode().mode);
		ScoreData challenge = DataModeler.LoadCurrChallengeScore();
		Assert.Equal("0", challenge.idx);
		Assert.InRange(int.Parse(challenge.level), 1, 9);
		LevelData[] levels = DataModeler.LoadLevelData();
		// Indexes the level list by the challenge level just saved and sets its health maximum to
		// 8, so the later check on HealthPointMax shows that the game scene read this very level's
		// data.
		levels[int.Parse(challenge.level)].healthPointMax = "8";
		DataModeler.SaveLevelData(levels);
		GameController.currLevel = 0;
		// Three seconds give the game scene time to load and place its enemies before the checks.
		Run("press 0", "wait 3");
		Assert.Equal("scene1", Application.loadedLevelName);
		Assert.Equal(int.Parse(challenge.level), ScoringCalc.CurrLevel);
		Assert.Equal(8, ScoringCalc.HealthPointMax);
		Assert.Contains(Engine.Objects, g => g.name.StartsWith("enemy"));
	}

	[Fact]
	public void TankTurnsTowardAFieldTapButNotATapOnSoundAndBackgroundScrolls()
	{
		Run("scene menu", "wait 0.1");
		Transform tank = GameObject.Find("tank").transform;
		Vector3 toggle = ScreenOf("Sound");
		Run("tap " + toggle.x + " " + toggle.y);
		// A tap on the sound toggle must leave the tank at 0 degrees; the precision argument of 1
		// compares to one decimal place.
		Assert.Equal(0f, tank.rotation.eulerAngles.z, 1);
		// The world point (0, -2, 0) is turned into screen coordinates; tapping it turns the tank
		// to 90 degrees.
		Vector3 above = Camera.main.WorldToScreenPoint(new Vector3(0, -2, 0));
		Run("tap " + above.x + " " + above.y);
		Assert.Equal(90f, tank.rotation.eulerAngles.z, 1);
		Vector2 offset = GameObject.Find("background").renderer.material.offsets["_MainTex"];
		// The background's texture offset must equal 0.1 times the elapsed game time, to three
		// decimals.
		Assert.Equal(0.1f * Time.time, offset.x, 3);
		Assert.True(offset.x > 0);
	}

	[Fact]
	public void OptionsShowTheSavedValuesAndPressesSaveThem()
	{
		Run("scene menu", "wait 0.1");
		Assert.Equal("on", Find<UIStateToggleBtn>("Sound").StateName);
		// Sound pressed once goes off, Vib pressed twice wraps back to on, so the saved values are
		// "0" and "1".
		Run("press Sound", "press Vib", "press Vib");
		Assert.False(OptionControl.SoundOn);
		Assert.Equal("0", DataModeler.LoadOptions().sound);
		Assert.Equal("1", DataModeler.LoadOptions().vibration);

		// Resetting with the same prefs path keeps the saved file, so the reloaded menu must show
		// the saved states.
		Engine.Reset(prefs);
		Run("scene menu", "wait 0.1");
		Assert.Equal("off", Find<UIStateToggleBtn>("Sound").StateName);
		Assert.Equal("on", Find<UIStateToggleBtn>("Vib").StateName);
	}

	[Fact]
	public void StageGridShowsProgressAndNextLoadsTheGame()
	{
		Run("scene menu", "wait 0.1");
		Assert.Equal("next", Find<UIStateToggleBtn>("0").StateName);
		Assert.Equal("locked", Find<UIStateToggleBtn>("1").StateName);

		// With level 3 of 20 saved, stages 1 and 2 show victory, stage 3 is next and stage 4 is
		// locked; only the next button is enabled.
		DataModeler.SaveCurrStageScore(new ScoreData { level = "3", levelMax = "20" });
		Run("scene menu", "wait 0.1");
		UIStateToggleBtn[] grid = Enumerable.Range(0, 20).Select(i => Find<UIStateToggleBtn>(i.ToString())).ToArray();
		Assert.Equal(new[] { "victory", "victory", "next", "locked" }, grid.Take(4).Select(b => b.StateName));
		Assert.Equal(new[] { false, false, true, false }, grid.Take(4).Select(b => b.controlIsEnabled));
		Assert.Equal("20", grid[19].transform.Find("levelText").GetComponent<SpriteText>().Text);

		// Pressing a finished stage's button, which is disabled, stays in the menu; pressing the
		// next one loads scene1.
		Run("press 1");
		Assert.Equal("menu", Application.loadedLevelName);
		Run("press 2");
		Assert.Equal("scene1", Application.loadedLevelName);
	}

	[Fact]
	public void ScoreShowsRecordsPaddedOrZeroAndATapReturnsToMenu()
	{
		DataModeler.SaveStageScoreData(new ScoreData { level = "7", bonus = "50", score = "1184", totalScore = "1234" });
		Run("scene score", "wait 0.1");
		// Padding widths differ: level to four digits, bonus to five, total to eight, while a
		// challenge total shows a bare 0.
		Assert.Equal("0007", Find<SpriteText>("StageLevel").Text);
		Assert.Equal("00050", Find<SpriteText>("StageBonus").Text);
		Assert.Equal("00001234", Find<SpriteText>("StageTotal").Text);
		Assert.Equal("0", Find<SpriteText>("ChallengeTotal").Text);
		Run("tap 10 10");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialPagesStayBetweenOneAndSix()
	{
		// Back on the first page leaves the camera at x 0. Seven presses of next stop at x 100,
		// which is six pages 20 units apart. One back then returns to 80, and z stays at -1001.
		Run("scene tutorial", "wait 0.1", "press back");
		Assert.Equal(0f, Camera.main.transform.position.x);
		for (int i = 0; i < 7; i++) Run("press next");
		Assert.Equal(100f, Camera.main.transform.position.x);
		Run("press back");
		Assert.Equal(80f, Camera.main.transform.position.x);
		Assert.Equal(-1001f, Camera.main.transform.position.z);
	}

	[Fact]
	public void ToggleWrapsDisabledControlIsNotClickedReleaseIsNoTapAndPathCompletesOnce()
	{
		// Two presses wrap the toggle back to on; once disabled, a further press leaves it
		// unchanged.
		Run("scene menu", "wait 0.1", "press Sound", "press Sound");
		Assert.Equal("on", Find<UIStateToggleBtn>("Sound").StateName);
		Find<UIStateToggleBtn>("Sound").controlIsEnabled = false;
		Run("press Sound");
		Assert.Equal("on", Find<UIStateToggleBtn>("Sound").StateName);

		// A press, drag and release is not taken as a tap, so the intro does not move on to the
		// menu.
		Run("scene intro", "down 100 100", "drag 200 100", "up 200 100");
		Assert.Equal("intro", Application.loadedLevelName);

		iTweenPath path = new GameObject("path").AddComponent<iTweenPath>();
		path.pathName = "AttackPath";
		path.nodes.AddRange(new[] { new Vector3(0, 0, 0), new Vector3(3, 4, 0) });
		GameObject plane = new GameObject("plane");
		plane.transform.position = new Vector3(-5, 0, 0);
		plane.AddComponent<AudioSource>();
		plane.AddComponent<AttackToPath>();
		// After 7.54 s the plane is at the origin, halfway along its 10 units.
		Run("wait 7.54");
		Assert.InRange(Vector3.Distance(Vector3.zero, plane.transform.position), 0f, 0.05f);
		Run("wait 7.6");
		Assert.Null(GameObject.Find("plane"));
		Run("wait 1");
		// The completion message must be logged exactly once, even a second after the plane is
		// gone.
		Assert.Single(Debug.lines, l => l == "[AttackToPath] OnMoveComplete");
	}
}
