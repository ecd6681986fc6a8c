/*
 * Plays rounds of the main game scene and checks what they show and save: tank placement, enemy
 * waves, hits and kills with their score, metal and effects, falling bonuses, the air strike,
 * upgrades, speed and option buttons, pausing, and the win and loss results. Most tests start
 * through StartRound, which builds fresh data, saves stage mode and loads the scene with a fixed
 * random seed. Enemies placed by a test are kept still so that taps computed from their position
 * hit them. Some tests set ScoringCalc values directly, such as a large HealthPoint so the round
 * does not end, or a Monster count of 1 so the next kill ends it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Scene1Tests : HostTest
{
	/// <summary>
	/// Passing false leaves the data unbuilt, so the scene itself must build it.
	/// </summary>
	void StartRound(bool builtData = true)
	{
		if (builtData) DataModeler.InitalizeGameData();
		// Stage mode, as the menu saves it; without it the mode of an earlier test's round would stay.
		DataModeler.SaveGameMode(new GameMode { mode = "1" });
		// Seed 3 fixes the random choices; 0.4 s lets the scene place its tanks and labels.
		Run("seed 3", "scene scene1", "wait 0.4");
	}

	void TapWorld(Vector3 p)
	{
		// Taps at once through Commands.Tap rather than through Run, so no command output is kept.
		Vector3 s = Camera.main.WorldToScreenPoint(p);
		Commands.Tap(s.x, s.y);
	}

	/// <summary>An enemy of that kind held still at p, as GameController names it.</summary>
	static GameObject Enemy(int kind, Vector3 p)
	{
		GameObject e = (GameObject)Object.Instantiate(Resources.Load("Game/Enemy/Enemy" + kind + "/enemy" + kind), p, Quaternion.identity);
		e.name = "enemy" + kind;
		// With movement off, the enemy stays where the next tap is aimed.
		e.GetComponent<EnemyMovement>().enabled = false;
		return e;
	}

	/// <summary>Two taps on a held enemy, the shot delay apart: a kill for kind 0.</summary>
	void ShootTwice(GameObject enemy)
	{
		// The half-second wait after each tap lets that shot land before the next one is fired.
		for (int i = 0; i < 2; i++) {
			TapWorld(enemy.transform.position);
			Run("wait 0.5");
		}
	}

	static string Text(string name) { return Find<SpriteText>(name).Text; }
	static UIStateToggleBtn Toggle(string name) { return Find<UIStateToggleBtn>(name); }

	[Fact]
	public void FirstRoundBuildsDataPlacesTanksAndBringsTheFirstWave()
	{
		// Here the first round must build the data itself, which is why it is secure afterwards.
		StartRound(builtData: false);
		Assert.True(DataModeler.IsSecureData());
		Assert.Equal(new Vector3(-12, -7, 0), GameObject.Find("player0").transform.position);
		Assert.Null(GameObject.Find("player1"));
		Assert.Null(GameObject.Find("player2"));
		Assert.NotNull(GameObject.Find("background1"));
		// A fresh round shows 54 monsters left, no metal, no score and 1080 bullets.
		Assert.Equal("54 of 54", Text("MonsterCount"));
		Assert.Equal("0000", Text("MetalCount"));
		Assert.Equal("00000", Text("scoreCount"));
		Assert.Equal("1080", Text("BulletCount"));
		Run("wait 4");
		string first = "enemy" + GameController.EnemyManager.Type[0];
		// Four seconds on, exactly two enemies of the level's first type are in the scene.
		Assert.Equal(2, Engine.Objects.Count(g => g.name == first));
	}

	[Fact]
	public void WavesSpawnEachCountOfItsKindInTurnThenStop()
	{
		DataModeler.InitalizeGameData();
		LevelData[] levels = DataModeler.LoadLevelData();
		// Level 1 is rewritten to two of kind 3, none of kind 6 and one of kind 5, a tenth of a
		// second apart.
		levels[1].enemyCount = new[] { "2", "0", "1" };
		levels[1].enemyType = new[] { "3", "6", "5" };
		levels[1].delayTime = "0.1";
		DataModeler.SaveLevelData(levels);
		Run("scene scene1");
		List<GameObject> seen = new List<GameObject>();
		for (int i = 0; i < 150; i++) {
			Engine.Frame();
			// The length test of 6 keeps names of the "enemyN" form, and seen collects each new
			// enemy once, in the order it appeared.
			seen.AddRange(Engine.Objects.Where(g => g.name.Length == 6 && g.name.StartsWith("enemy") && !seen.Contains(g)));
		}
		// The kind with a count of 0 is skipped, and nothing spawns after the three.
		Assert.Equal(new[] { "enemy3", "enemy3", "enemy5" }, seen.Select(g => g.name));
		Assert.Equal("02 of 02", Text("MonsterCount"));
	}

	[Fact]
	public void EnemiesRestartOnNewPathsAndFireCostsHealthOnTheGauge()
	{
		StartRound();
		// Fire beside player0, which stands at (-12, -7), takes health down to 4 within 0.3 s; the
		// gauge shows the matching frame.
		Object.Instantiate(Resources.Load("Game/Enemy/Enemy0/fire"), new Vector3(-12, -6, 0), Quaternion.identity);
		Run("wait 0.3");
		Assert.Equal(4, ScoringCalc.HealthPoint);
		Assert.Equal("HP4Anim", Find<PackedSprite>("HPguage").currentAnim);

		GameObject enemy = Enemy(0, new Vector3(20, 5, 0));
		enemy.GetComponent<EnemyMovement>().enabled = true;
		// A large health value keeps the round from ending during the 2400 frames.
		ScoringCalc.HealthPoint = 1000;
		int restarts = 0;
		bool high = false;
		for (int i = 0; i < 2400; i++) {
			Engine.Frame();
			// Counts each time the enemy rises above y 49 from below as one restart.
			if (enemy.transform.position.y > 49 && !high) restarts++;
			high = enemy.transform.position.y > 49;
		}
		Assert.True(restarts >= 3, "restarts: " + restarts);
		Assert.Contains(Engine.Objects, g => g.name == "fire");
	}

	[Fact]
	public void FieldTapTurnsTankAndFiresControlTapDoesNotPathModeKeepsFiring()
	{
		StartRound();
		// The tap straight above player0 turns it to 90 degrees, fires one bomb and spends one
		// bullet, 1080 to 1079.
		TapWorld(new Vector3(-12, 3, 0));
		Assert.Equal(90f, GameObject.Find("player0").transform.rotation.eulerAngles.z, 1);
		Assert.NotNull(GameObject.Find("bomb0"));
		Assert.NotNull(GameObject.Find("touch(Clone)"));
		Assert.Equal(1079, ScoringCalc.Bullet);

		// Presses on buttons and panels, a pause and a resume spend no bullets.
		Run("wait 0.5", "press upgrade1btn", "press player0", "press optionsbtn", "press sound", "press exit");
		Run("wait 0.5", "pause", "press resume");
		Assert.Equal(1079, ScoringCalc.Bullet);

		Run("press shotmodebtn");
		Assert.Equal(1, ScoringCalc.ShotMode);
		// In shot mode 1 the bomb is falling (negative y velocity) 0.1 s after the tap.
		TapWorld(new Vector3(5, 5, 0));
		Run("wait 0.1");
		Assert.True(GameObject.Find("bomb0").rigidbody.velocity.y < 0);
		Run("wait 1");
		// Firing goes on after the one tap: 3 to 5 more bullets spent over the next 1.1 s.
		Assert.InRange(ScoringCalc.Bullet, 1074, 1076);
	}

	[Fact]
	public void BombHitsCostLifeAndAKillScoresWithExplosionPopupAndVibration()
	{
		StartRound();
		GameObject tough = Enemy(1, new Vector3(0, 4, 0));
		GameObject weak = Enemy(0, new Vector3(-5, 2, 0));
		int metal = ScoringCalc.Metal;
		Run("wait 0.1");
		// One shot leaves the kind 1 enemy's health gauge on frame HP2Anim.
		TapWorld(tough.transform.position);
		Run("wait 1");
		Assert.Equal("HP2Anim", tough.transform.Find("hpenemy").GetComponent<PackedSprite>().currentAnim);

		ShootTwice(weak);
		Assert.True(weak == null);
		// The kill takes the monster count from 54 to 53, scores 100, gives 5 metal, shows a score
		// popup and an explosion, and causes one vibration and played sound.
		Assert.Equal(53, ScoringCalc.Monster);
		Assert.Equal("00100", Text("scoreCount"));
		Assert.Equal(metal + 5, ScoringCalc.Metal);
		Assert.Equal("Score100", Find<PackedSprite>("score(Clone)").currentAnim);
		Assert.NotNull(GameObject.Find("explore(Clone)"));
		Assert.Equal(1, iPhoneUtils.vibrations);
		Assert.NotEmpty(AudioSource.clipsPlayedAt);

		GameObject twice = Enemy(0, new Vector3(-5, 2, 0));
		Run("wait 0.1");
		for (int i = 0; i < 2; i++) {
			// Two player2 bombs laid still on a kind 0 enemy kill it within 0.1 s, taking the
			// count to 52.
			GameObject bomb = (GameObject)Object.Instantiate(Resources.Load("Game/Player/Player2/bomb"), twice.transform.position, Quaternion.identity);
			bomb.name = "bomb2";
			bomb.GetComponent<BombMovement>().enabled = false;
		}
		Run("wait 0.1");
		Assert.True(twice == null);
		Assert.Equal(52, ScoringCalc.Monster);
	}

	[Fact]
	public void BonusesFallEveryTenSecondsThreeAtMostAndAHitAddsTheirScore()
	{
		StartRound();
		ScoringCalc.HealthPoint = 1000;
		// Together with StartRound's 0.4 s this passes the ten-second mark, when the first bonus
		// falls.
		Run("wait 9.7");
		GameObject bonus = GameObject.Find("bonus0");
		Assert.NotNull(bonus);
		Vector3 target = bonus.transform.position;
		// Each of five passes moves the aim below the bonus by an amount that grows with its
		// distance from (-10.8, -6.7), so the aim settles on a steady point.
		for (int i = 0; i < 5; i++)
			target.y = bonus.transform.position.y + 0.7f - 3.5f * (0.04f + Vector3.Distance(target, new Vector3(-10.8f, -6.7f, 0)) / 20f);
		TapWorld(target);
		Run("wait 1");
		Assert.True(bonus == null);
		// A hit adds that bonus's score of 100.
		Assert.Equal(100, ScoringCalc.CurrBonus);
		Assert.Equal(1, GameObject.Find("bonus0").audio.playCount);
		Run("wait 30");
		// Over 30 more seconds only three bonuses start in all.
		Assert.Equal(3, Debug.lines.Count(l => l.StartsWith("[Bonus1Collision:Start]")));
	}

	[Fact]
	public void AirStrikeKillsTheEnemiesItReachesAndTheButtonEndsAfterLastUse()
	{
		StartRound();
		Enemy(0, new Vector3(0, 5, 0));
		Enemy(3, new Vector3(8, 7, 0));
		Run("press itembtn", "wait 0.1");
		Assert.NotNull(GameObject.Find("airattack(Clone)"));
		Assert.NotNull(GameObject.Find("missile(Clone)"));
		// After 4.2 s both placed enemies are dead: the count goes from 54 to 52 and enemy3 is
		// gone.
		Run("wait 4.2");
		Assert.Equal(52, ScoringCalc.Monster);
		Assert.Null(GameObject.Find("enemy3"));
		Assert.True(Toggle("itembtn").controlIsEnabled);
		// The button stays enabled after the first use and is disabled after the third; three
		// attackStart lines count the uses.
		Run("press itembtn", "press itembtn");
		Assert.False(Toggle("itembtn").controlIsEnabled);
		Assert.Equal(3, Debug.lines.Count(l => l == "[GameController:attackStart]"));
	}

	[Fact]
	public void MetalOpensUpgradesWhichSwitchUnitPayAndResetByShotMode()
	{
		StartRound();
		ScoringCalc.HealthPoint = 1000;
		// 130 metal opens the first upgrade only; 150 opens the second as well.
		ScoringCalc.Metal = 130;
		Run("wait 0.1");
		Assert.True(Toggle("upgrade1btn").controlIsEnabled);
		Assert.False(Toggle("upgrade2btn").controlIsEnabled);
		ScoringCalc.Metal = 150;
		Run("wait 0.1");
		Assert.True(Toggle("upgrade2btn").controlIsEnabled);
		Assert.Equal("State 1", Toggle("upgrade2btn").StateName);

		// The second upgrade replaces player0 with player2, spends all metal and shuts the first
		// upgrade.
		Run("press upgrade2btn", "wait 0.1");
		Assert.NotNull(GameObject.Find("player2"));
		Assert.Null(GameObject.Find("player0"));
		Assert.Equal(0, ScoringCalc.Metal);
		Assert.False(Toggle("upgrade1btn").controlIsEnabled);
		// Counting the 0.1 s wait before, player2 lasts between 29.6 and 30.6 s before player0
		// returns.
		Run("wait 29.5");
		Assert.NotNull(GameObject.Find("player2"));
		Run("wait 1");
		Assert.NotNull(GameObject.Find("player0"));

		Run("press shotmodebtn");
		ScoringCalc.Metal = 120;
		// After switching shot mode, the first upgrade at 120 metal gives player1 for between 4.5
		// and 5.5 s.
		Run("wait 0.1", "press upgrade1btn", "wait 4.5");
		Assert.NotNull(GameObject.Find("player1"));
		Run("wait 1");
		Assert.NotNull(GameObject.Find("player0"));
	}

	[Fact]
	public void PlaySpeedSpawnRateAndOptionsPauseSaveAndRestoreSpeed()
	{
		StartRound();
		// The play button sets the time scale to 0, a second press restores it, and the speed
		// button doubles it to 2.
		Run("press playbtn");
		Assert.Equal(0f, Time.timeScale);
		Run("press playbtn", "press gamespeedbtn");
		Assert.Equal(2f, Time.timeScale);
		Run("press enemyspeedbtn");
		// The enemy speed button sets the spawn speed to 1.2 and the wait range to 5.
		Assert.Equal(1.2f, GameController.createEnemySpeed);
		Assert.Equal(5f, GameController.waitTimeRange);

		// Options pause the game at scale 0, save each toggle at once, and exit restores the
		// doubled speed of 2.
		Run("press optionsbtn");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Find<UIPanel>("OptionPanel").shown);
		Run("press sound", "press vib");
		Assert.Equal("0", DataModeler.LoadOptions().sound);
		Assert.Equal("0", DataModeler.LoadOptions().vibration);
		Run("press exit");
		Assert.Equal(2f, Time.timeScale);
		Assert.False(Find<UIPanel>("OptionPanel").shown);
	}

	[Fact]
	public void LastKillWinsSavesTheBestStopsTimeAndNextGoesOn()
	{
		StartRound();
		// A monster count of 1 makes this kill the last one, so it ends the round as a win.
		ScoringCalc.Monster = 1;
		GameObject weak = Enemy(0, new Vector3(-5, 2, 0));
		Run("wait 0.1");
		ShootTwice(weak);
		Run("wait 0.5");
		Assert.True(Find<UIPanel>("ResultPanel").shown);
		Assert.True(GameObject.Find("YouWinLabel").renderer.enabled);
		Assert.False(GameObject.Find("YouLostLabel").renderer.enabled);
		Assert.Equal("100", DataModeler.LoadStageScoreData().totalScore);
		Assert.Equal("00000100", Text("TotalScoreLabel"));
		// The win saves a total of 100 and stops time; Next moves to level 2 and restarts time at
		// 1.
		Assert.Equal(0f, Time.timeScale);

		Run("press NextButton", "wait 0.1");
		Assert.Equal("2", DataModeler.LoadCurrStageScore().level);
		Assert.Equal(2, ScoringCalc.CurrLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find<UIPanel>("ResultPanel").shown);
	}

	[Fact]
	public void LossHidesNextRetryReplaysAndMenuLeaves()
	{
		StartRound();
		// Health at 0 ends the round as a loss; the Next button is gone and Retry sits at (4, -3).
		ScoringCalc.HealthPoint = 0;
		Run("wait 1");
		Assert.True(GameObject.Find("YouLostLabel").renderer.enabled);
		Assert.Null(GameObject.Find("NextButton"));
		Assert.Equal(new Vector3(4, -3, 0), GameObject.Find("RetryButton").transform.position);
		// Retry reloads scene1 with the result panel hidden; a second loss then lets Menu leave
		// the scene.
		Run("press RetryButton", "wait 0.1");
		Assert.Equal("scene1", Application.loadedLevelName);
		Assert.False(Find<UIPanel>("ResultPanel").shown);
		ScoringCalc.HealthPoint = 0;
		Run("wait 1", "press MenuButton");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void SystemPauseFreezesAndResumeButtonResumes()
	{
		StartRound();
		// The pause command stops time and shows the resume button, but only pressing that button
		// restarts time and hides it again.
		Run("pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Find<UIButton>("resume").IsHidden());
		Run("resume");
		Assert.Equal(0f, Time.timeScale);
		Run("press resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Find<UIButton>("resume").IsHidden());
	}

	[Fact]
	public void ResultRulesThresholdChallengeButtonsStageWrapAndGaugeFrames()
	{
		StartRound();
		// 3 health out of 10 shows gauge frame HP2Anim.
		ScoringCalc.HealthPointMax = 10;
		ScoringCalc.HealthPoint = 3;
		Run("wait 0.1");
		Assert.Equal("HP2Anim", Find<PackedSprite>("HPguage").currentAnim);

		// A challenge-mode loss with 25 monsters hides the gauge, logs a threshold of 7, drops
		// Retry and Next and moves Menu to (0, -3).
		GameController.nGameMode = (int)SceneConfig.MODE.CHALLENGE;
		ScoringCalc.MonsterTotal = 25;
		ScoringCalc.HealthPoint = 0;
		Run("wait 0.1");
		Assert.False(GameObject.Find("HPguage").renderer.enabled);
		Run("wait 1");
		Assert.Contains("[GameController:DisplayGameOver] _threshold=7", Debug.lines);
		Assert.Null(GameObject.Find("RetryButton"));
		Assert.Null(GameObject.Find("NextButton"));
		Assert.Equal(new Vector3(0, -3, 0), GameObject.Find("MenuButton").transform.position);

		ButtonEventManager events = GameObject.Find("GameMain").GetComponent<ButtonEventManager>();
		// In challenge mode, Next saves the current score of 300 and picks a level from 1 to
		// LevelMax - 1.
		ScoringCalc.CurrScore = 300;
		Engine.Call(events, "OnGameNext");
		Assert.Equal("300", DataModeler.LoadCurrChallengeScore().score);
		Assert.InRange(int.Parse(DataModeler.LoadCurrChallengeScore().level), 1, ScoringCalc.LevelMax - 1);

		GameController.nGameMode = (int)SceneConfig.MODE.STAGE;
		ScoringCalc.CurrLevel = ScoringCalc.LevelMax;
		// In stage mode, Next from the last level wraps around to level 1.
		Engine.Call(events, "OnGameNext");
		Assert.Equal("1", DataModeler.LoadCurrStageScore().level);

		// The menu button hides the result panel at once, and the menu is the loaded level after
		// the next frame.
		Engine.Call(events, "OnClickMenuButton");
		Assert.False(Find<UIPanel>("ResultPanel").shown);
		Run("wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
