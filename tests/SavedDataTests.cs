/*
 * Checks the data DataModeler builds and saves in PlayerPrefs: that it reloads from the prefs file
 * after an engine reset, holds the expected players, enemies, bonuses, levels, scores and options,
 * and is no longer judged secure once one saved entry is removed. Also checks some small helpers
 * that parse object names and number text and turn a direction into an angle.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SavedDataTests : HostTest
{
	[Fact]
	public void InitialisedDataIsSecureAndLoadsBackFromThePrefsFile()
	{
		// A fixed seed makes the random parts of the initial data repeat from run to run.
		Random.seed = 1;
		DataModeler.InitalizeGameData();
		Assert.True(DataModeler.IsSecureData());

		// Resetting with the same file drops the in-memory prefs, so every load below reads back
		// from the file.
		Engine.Reset(prefs);
		Assert.True(DataModeler.IsSecureData());
		Assert.Equal(new[] { "player0", "player1", "player2" }, DataModeler.LoadPlayers().Select(p => p.name));
		Assert.Equal("Game/Enemy/Enemy6/enemy6", DataModeler.LoadEnemies()[6].loadPath);
		Assert.Equal("200", DataModeler.LoadBonus()[2].score);
		LevelData[] levels = DataModeler.LoadLevelData();
		Assert.Equal(35, levels.Length);
		Assert.Equal(7, levels[34].enemyCount.Length);
		Assert.Contains(levels, l => l.enemyCount[0] == "7" && l.enemyCount[1] == "10");
		// Each level's enemySeqTotal must equal the sum of its enemyCount entries.
		Assert.All(levels, l => Assert.Equal(l.enemyCount.Sum(int.Parse).ToString(), l.enemySeqTotal));
		Assert.Equal("35", DataModeler.LoadCurrStageScore().levelMax);
		Assert.Equal("0", DataModeler.LoadChallengeScoreData().totalScore);
		Assert.Equal("1", DataModeler.LoadOptions().sound);

		// Removing only the BonusData line makes the whole data set insecure and makes the bonus
		// load give null.
		File.WriteAllLines(prefs, File.ReadAllLines(prefs).Where(l => !l.StartsWith("BonusData\t")));
		Engine.Reset(prefs);
		Assert.False(DataModeler.IsSecureData());
		Assert.Null(DataModeler.LoadBonus());
	}

	[Fact]
	public void NameIndexNumberTextAndAngleRules()
	{
		// The index comes from the digit in the name, with or without a "(Clone)" suffix.
		Assert.Equal(2, SceneConfig.OnFindIdx("bomb2"));
		Assert.Equal(6, SceneConfig.OnFindIdx("enemy6(Clone)"));
		// A trailing "f" on the number text is accepted.
		Assert.Equal(20f, DataModeler.ConvStrToFloat("20.0f"));
		// Angles run counterclockwise from the +x axis and cover 0 to 270 on the four axes, never
		// going negative.
		Assert.Equal(0f, ScoringCalc.GetAngle(new Vector3(1, 0, 0)), 3);
		Assert.Equal(90f, ScoringCalc.GetAngle(new Vector3(0, 1, 0)), 3);
		Assert.Equal(180f, ScoringCalc.GetAngle(new Vector3(-1, 0, 0)), 3);
		Assert.Equal(270f, ScoringCalc.GetAngle(new Vector3(0, -1, 0)), 3);
	}
}
