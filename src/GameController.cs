/*
 * Runs one game round as a per-frame state machine: Update moves from loading (players, HP gauge,
 * enemy waves, background) through a running loop to a result screen. Level setup fills the nested
 * EnemyManager's static wave tables and ScoringCalc's static counters, and DoLevel then spends
 * them by spawning one enemy per delay tick. Each running frame also swaps the visible player,
 * redraws the HP gauge, spawns timed bonuses and one-shot air attacks, and checks whether monsters
 * or health have run out. At the end, stored best scores are compared and saved, the win or loss
 * widgets are set, and time is frozen.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
#region ===== CONSTANTS =====
	/// <summary>
	/// Enemy instances are stored by enemy type, so every type index passed to OnCreateEnemy must
	/// be below this size.
	/// </summary>
	private const int ENEMY_MAX 	= 7;
	private const int PLAYER_MAX  	= 3;
	/// <summary>
	/// Number of castle backgrounds; levels above it wrap back into the range 1..17 in OnGameLoad.
	/// </summary>
	private const int BG_MAX 		= 17;
	private const int BONUS_MAX 	= 3;
	/// <summary>
	/// The HP gauge has this many animation steps, named HP1Anim up to HP5Anim.
	/// </summary>
	private const float HPBAR_MAX 	= 5f;
#endregion
	
	#region ===== PROPERTY =====
	private enum GAME_STATUS
	{
		INIT 	= 0,
		START 	= 1,
		RUN 	= 2,
		RESULT 	= 3,
		FINISH 	= 4,
	};
	/// <summary>
	/// Set from the saved game mode in Awake and compared against SceneConfig.MODE values when
	/// choosing level setup and result logic.
	/// </summary>
	public static int nGameMode
	{
		get;set;
	}
	/// <summary>
	/// Chooses which of the three players and guides is shown; OnChangeGamePlayer reads it every
	/// running frame, so it must stay between 0 and 2.
	/// </summary>
	public static int GamePlayerIdx
	{
		get;set;
	}
	public static float waitTimeRange
	{
		get;set;
	}
	public static float createEnemySpeed
	{
		get;set;
	}
	public static int currLevel
	{
		get;set;
	}
	/// <summary>
	/// One-shot request flag: OnCreateAirAttack spawns the air attack once when it is true and then
	/// clears it.
	/// </summary>
	public static bool attackStart
	{
		get;set;
	}
	#endregion
	
	#region ===== OBJECTS =====
	public GameObject 		backGround;
	public GameObject[] 	enemyArr;
	public GameObject[] 	playerArr;
	public GameObject hpGauge;
	public ScoreData scoreData;
	public ScoreData challengeScoreData;
	public ScoreData stageScoreData;
	#endregion

	#region ===== FIELD =====	
	private float _screenWidth;
	private float _screenHeight;
	private int _countEnemies;
	private int _totalEnemies;
	private int _level;
	private float _lastTime;
	private float _freqTime;
	private float _waitTime;
	private float _lastTimeBonus;
	private float _createTimeBonus;
	private int _bonusCount;
	private ScoringCalc _scoringCalc;
	private GameObject _dialogPanel;
	private bool _isShowDialog;
	private PackedSprite _psHPGuage;
	/// <summary>
	/// Holds a GAME_STATUS value cast to int; Update dispatches on it each frame.
	/// </summary>
	private int _gameStatus;
	/// <summary>
	/// Index of the current wave in EnemyManager.Count and Type; equals colMax once all waves are
	/// spent.
	/// </summary>
	public int idxLevel;
	/// <summary>
	/// Seconds between DoLevel steps, read from the level data; each step spawns at most one enemy.
	/// </summary>
	public float delayTime;
	public float lastTime;
	public UIPanelManager panel;
	#endregion
	private bool USER_PREF = true;
	// level manager
	public class EnemyManager
	{
		/// <summary>
		/// Enemies per wave and enemy type per wave, both indexed by wave and sized to colMax by
		/// the level setup methods.
		/// </summary>
		public static int	  	 	[] Count;
		public static int	  	 	[] Type;
		public static int  		 	rowMax;
		/// <summary>
		/// colMax is the number of waves; currRow counts the enemies still to spawn in the current
		/// wave.
		/// </summary>
		public static int			colMax;
		public static int			currRow;
		public static int			currCol;
	}
	
	
	
	
	
	/// <summary>
	/// Runs before Start, so the status is INIT and nGameMode is known before the first Update
	/// triggers OnGameLoad.
	/// </summary>
	void Awake ()
	{
		enemyArr 	= new GameObject[ENEMY_MAX];
		playerArr 	= new GameObject[PLAYER_MAX];
		_gameStatus = (int)GAME_STATUS.INIT;
		//read game mode
		GameMode _gMode 	= DataModeler.LoadGameMode();
		// Without saved mode data nGameMode keeps its previous static value, and the mode switches
		// fall back to stage handling only if that value matches no mode.
		if ( _gMode == null) {
			Debug.Log ( "GameController:Awake] GameMode is null !!!");
			return;
		}
		nGameMode = DataModeler.ConvStrToInt( _gMode.mode);
	}

	#region <Methods>
	/// <summary>
	/// Resets spawn and bonus timers; the first bonus therefore appears 10 seconds after this runs.
	/// </summary>
	void Start ()
	{
		_lastTime = Time.time;
		_freqTime = 1f;
		_waitTime = 0f;
		_lastTimeBonus = Time.time;
		_createTimeBonus = 10f;
		_bonusCount	= 0;
		waitTimeRange = 20f;
		createEnemySpeed = 3f;
		_totalEnemies = 0;
		GamePlayerIdx = 0;
		ScoringCalc.ShotMode = 0;
	}
	/// <summary>
	/// INIT and START each last one frame; RUN repeats every frame until CheckGameOver sets FINISH,
	/// and FINISH switches to RESULT before DisplayGameOver so the result screen is built only
	/// once.
	/// </summary>
	void Update ()
	{
		switch( _gameStatus)
		{
		case (int)GAME_STATUS.INIT:
			OnGameLoad();
			break;
		case (int)GAME_STATUS.START:
			OnGameStart();
			break;
		case (int)GAME_STATUS.RUN:
			// The status change takes effect on the next frame, so the remaining running steps
			// still execute on the frame the round ends.
			CheckGameOver();
			DoLevelManager();
			OnChangeGamePlayer();
			OnChangeHPGauge();
			CheckBonus();
			OnCreateAirAttack();
			break;
		case (int)GAME_STATUS.FINISH:
			Debug.Log ( "[GameController] GAME_STATUS.FINISH");
			_gameStatus = (int)GAME_STATUS.RESULT;
			DisplayGameOver();
			break;
		case (int)GAME_STATUS.RESULT:
			break;
		}
	}
	void OnGUI()
	{}
	
	private ScoreData OnLoadScoreData()
	{
		Debug.Log ( "[GameController:OnLoadScoreData] nGameMode=" + nGameMode);
		switch( nGameMode)
		{
		case (int)SceneConfig.MODE.STAGE:
			return DataModeler.LoadCurrStageScore();
		case (int)SceneConfig.MODE.CHALLENGE:
			return DataModeler.LoadCurrChallengeScore();
		}
		// Unknown modes fall back to the stage score.
		return DataModeler.LoadCurrStageScore();
	}
	
	private void OnGameLoad()
	{
		// Fresh game data is created when the stored data does not pass DataModeler's check,
		// before any level or score data is read below.
		if ( !DataModeler.IsSecureData()) {
			Debug.Log ( "[OnGameLoad] IsSecureData = " + DataModeler.IsSecureData());
			DataModeler.InitalizeGameData();
		} 
		attackStart = false;
		
		// objects
		OnCreatePlayer( 0);
		OnCreatePlayer( 1);
		OnCreatePlayer( 2);
		// Player 0 and guide 0 start visible; the others are hidden until GamePlayerIdx changes.
		OnChangePlayerVisable ( playerArr[0]);
		OnChangeGuideVisable ( SceneConfig.guideArr[0]);
		OnCreateHPGuage ( "Game/Player/HPGuage/hpguage");
		InitLevelManager();
		// Maps levels above 17 back into 1..17: level 20 gives 20 % 17 + 1 = 4, level 34 gives 1,
		// level 17 stays 17.
		int _idx = (ScoringCalc.CurrLevel > BG_MAX) ? (ScoringCalc.CurrLevel % BG_MAX)+1 : ScoringCalc.CurrLevel;
		string _loadPath = "Background/Castle/castle" + _idx;
		OnLoadBackground( ScoringCalc.CurrLevel, _loadPath);
		_gameStatus = (int)GAME_STATUS.START;
	}
	
	private void OnGameStart()
	{
		_gameStatus = (int)GAME_STATUS.RUN;
	}
	
	/// <summary>
	/// Shows only the given player and hides and deactivates every other non-null slot;
	/// OnChangeGuideVisable below does the same for the guides.
	/// </summary>
	void OnChangePlayerVisable( GameObject objPlayer)
	{
		foreach( GameObject _player in playerArr)
		{
			if ( _player != null) {
				if ( _player == objPlayer) {
					_player.renderer.enabled = true;
					_player.active = true;
				} else {
					_player.renderer.enabled = false;
					_player.active = false;
				}
			}
		}
	}
	
	void OnChangeGuideVisable( GameObject objGuide)
	{
		foreach( GameObject _guide in SceneConfig.guideArr)
		{
			if ( _guide != null) {
				if ( _guide == objGuide) {
					_guide.renderer.enabled = true;
					_guide.active = true;
				} else {
					_guide.renderer.enabled = false;
					_guide.active = false;
				}
			}
		}
	}
	
	void OnLoadBackground( int idx, string loadPath)
	{
		try {
			// If the loaded resource is not a GameObject the cast gives null and setting the name
			// throws, which the catch turns into a log line.
			backGround 					= GameObject.Instantiate ( Resources.Load ( loadPath)) as GameObject;
			backGround.name 			= "background" + idx;
			backGround.transform.localScale *= 0.7f;
		} catch (System.NullReferenceException) {
			Debug.Log ( "[OnLoadBackground] null exception");
		}
	}
	void OnCreateHPGuage( string loadPath)
	{
		hpGauge 					= GameObject.Instantiate ( Resources.Load ( loadPath)) as GameObject;
		hpGauge.name 					= "HPguage";
		_psHPGuage 	= hpGauge.gameObject.GetComponent<PackedSprite>();
		// The gauge sits 1.5 units above player 0 when that player exists; otherwise it keeps its
		// prefab position.
		if ( playerArr[0]) {
			hpGauge.transform.position = new Vector3(
				playerArr[0].transform.position.x,
				playerArr[0].transform.position.y + 1.5f,
				0);
		}
	}
	/// <summary>
	/// Scales current health to 0..5 and plays the matching animation, hiding the gauge at zero.
	/// </summary>
	void OnChangeHPGauge()
	{
		float _hp = 0f;
		if ( ScoringCalc.HealthPointMax > 0) {
			_hp = HPBAR_MAX * ((float)ScoringCalc.HealthPoint / ScoringCalc.HealthPointMax);
		} else {
			_hp = 0f;
		}
		// Convert.ToInt32 rounds to nearest, ties to even: 3 of 10 health gives 1.5, then 2 and
		// HP2Anim; 1 of 10 gives 0.5, then 0 and a hidden gauge.
		int _ip = System.Convert.ToInt32(_hp);
		if ( _ip <= 0) {
			hpGauge.gameObject.renderer.enabled 	= false;
		} else {
			hpGauge.gameObject.renderer.enabled 	= true;
			string _name 	= "HP" + _ip + "Anim";
			_psHPGuage.PlayAnim( _name);
		}
	}
	
	void OnCreatePlayer( int idx)
	{
		PlayerData[] 	_allPlayerData 	= DataModeler.LoadPlayers();
		Vector3 _pos 					= DataModeler.ConvStrToPos( _allPlayerData[idx].pos);
		if ( idx <= _allPlayerData.Length) {
			string 		_loadPath 		= _allPlayerData[idx].loadPath; 
			playerArr[idx] 				= GameObject.Instantiate( Resources.Load ( _loadPath)) as GameObject;
			playerArr[idx].name 		= _allPlayerData[idx].name;
			
			string _gid 				= "guide" + idx;
			GameObject _guide 			= GameObject.Find( _gid);
			// Each player is placed one unit above the scene object named guide plus its index, at
			// z 0; that object must exist in the scene.
			Vector3 _gpos 				= _guide.transform.position;
			_gpos.y						+= 1;
			_gpos.z 					= 0;
			playerArr[idx].transform.position = _gpos;
		}
	}
	
	void OnChangeGamePlayer()
	{
		int idx 						= GamePlayerIdx;
		OnChangePlayerVisable( playerArr[idx]);
		OnChangeGuideVisable( SceneConfig.guideArr[idx]);
	}
	/// <summary>
	/// idx is an enemy type, used both to pick the enemy data and as the enemyArr slot, so a newer
	/// enemy of the same type replaces the stored reference.
	/// </summary>
	void OnCreateEnemy( int idx)
	{
		EnemyData[]		 _enemyData 	= DataModeler.LoadEnemies();
		if ( idx <= _enemyData.Length) {
			string 		_loadPath 		= _enemyData[idx].loadPath; 
			enemyArr[idx] 				= GameObject.Instantiate( Resources.Load ( _loadPath)) as GameObject;
			// Spawns off to the right: with createEnemySpeed 3, x falls between 18 and 48, and y
			// between 4.8 and 8.5.
			enemyArr[idx].transform.position = new Vector3(Random.Range (18f, 18f + 10f*createEnemySpeed), Random.Range ( 4.8f, 8.5f), 0f);
			enemyArr[idx].name 			= _enemyData[idx].name;
		}
	}
	System.Collections.IEnumerator CreatePlayer( float waitTime, int idx)
	{
		yield return new WaitForSeconds (waitTime);
	}
		
	
	/// <summary>
	/// The created objects are not kept; clearing the flag limits creation to one air attack per
	/// request.
	/// </summary>
	void OnCreateAirAttack()
	{
		if ( attackStart) {
			Debug.Log ( "[GameController:attackStart]");
			GameObject _airAttack 	= GameObject.Instantiate( Resources.Load ( "Game/AirAttack/airattack")) as GameObject;
			GameObject _missile 	= GameObject.Instantiate( Resources.Load ( "Game/AirAttack/missile")) as GameObject;
			attackStart = false;
		}
	}
	
	private void CheckBonus()
	{
		// The counter is incremented before OnCreateBonus runs, so calls with idx 0, 1 and 2
		// create bonuses at 10, 20 and 30 seconds, and the idx 3 call sees a count of 4 and
		// returns, after which this check stops firing.
		if ( _bonusCount <= BONUS_MAX) {
		if ( Time.time > _lastTimeBonus + _createTimeBonus) {
			OnCreateBonus( _bonusCount++);
			_lastTimeBonus = Time.time;
		} }
	}
	
	private void OnCreateBonus( int idx)
	{
		if ( _bonusCount > BONUS_MAX) { return; }
		BonusData[]		 _bonusData 	= DataModeler.LoadBonus();
		string 		_loadPath 		= _bonusData[idx].loadPath; 
		GameObject obj 				= GameObject.Instantiate( Resources.Load ( _loadPath)) as GameObject;
		obj.name 					= "bonus" + idx;
	}
	
	
	#region <GAME_OVER_METHODS>
	private void CheckGameOver()
	{
		// Ends the round when no monsters remain to defeat or health is gone.
		if ( ScoringCalc.Monster <= 0 || ScoringCalc.HealthPoint <= 0) {
			_gameStatus = (int)GAME_STATUS.FINISH;
		}
	}
	
	private void DisplayGameOver()
	{
		Debug.Log ( "[GameController:DisplayGameOver]");
		panel.BringIn( "ResultPanel"); 
		ScoringCalc.CurrTotalScore 						= ScoringCalc.CurrScore + ScoringCalc.CurrBonus;
		// A stage is won only while fewer than 30 percent of the monsters remain: with
		// MonsterTotal 6 the threshold is (int)1.8 = 1, so Monster must reach 0.
		int _threshold 									= (int)(ScoringCalc.MonsterTotal * 0.3f);
		Debug.Log ( "[GameController:DisplayGameOver] _threshold=" + _threshold);
		switch( nGameMode)
		{
		case (int)SceneConfig.MODE.STAGE:
			CalcStageMode();
			CheckStageMode( _threshold);
			break;
		case (int)SceneConfig.MODE.CHALLENGE:
			CalcChallengeMode( _threshold);
			CheckChallengeMode( _threshold);
			break;
		default:	
			CalcStageMode();
			CheckStageMode( _threshold);
			break;
		}
		// The short delay lets the result panel come in before time scale 0 freezes the game.
		StartCoroutine( timeStop());
	}
	
	IEnumerator timeStop()
	{
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 0;
	}
	
	private void CalcStageMode()
	{
		ScoreData _scoreData = DataModeler.LoadStageScoreData();
		
		ScoringCalc.TopLevel 			= DataModeler.ConvStrToInt( _scoreData.level);
		ScoringCalc.Score 				= DataModeler.ConvStrToInt( _scoreData.score);
		ScoringCalc.Bonus 				= DataModeler.ConvStrToInt( _scoreData.bonus);
		ScoringCalc.TotalScore 			= DataModeler.ConvStrToInt( _scoreData.totalScore);
		// Loads the stored best into ScoringCalc, then replaces and saves it only when this
		// round's total is strictly higher; a tie keeps the stored record.
		if ( ScoringCalc.CurrTotalScore > ScoringCalc.TotalScore) {
			ScoringCalc.TopLevel 		= ScoringCalc.CurrLevel;
			ScoringCalc.Score 			= ScoringCalc.CurrScore;
			ScoringCalc.Bonus 			= ScoringCalc.CurrBonus;
			ScoringCalc.TotalScore 		= ScoringCalc.CurrTotalScore;
			_scoreData					= new ScoreData{
				idx 					= "1", 
				level 					= ScoringCalc.TopLevel.ToString(), 
				bonus 					= ScoringCalc.Bonus.ToString(), 
				score 					= ScoringCalc.Score.ToString(), 
				totalScore 				= ScoringCalc.TotalScore.ToString()
			};
			DataModeler.SaveStageScoreData( _scoreData);
		}
	}
	private void CalcChallengeMode( int _threshold)
	{
		// In this case nothing is loaded or saved and the ScoringCalc best fields keep their
		// earlier values.
		if ( ScoringCalc.HealthPoint < 0 && ScoringCalc.Monster > _threshold) { return; }
		ScoreData _scoreData = DataModeler.LoadChallengeScoreData();
		ScoringCalc.TopLevel 			= DataModeler.ConvStrToInt( _scoreData.level);
		ScoringCalc.Score 				= DataModeler.ConvStrToInt( _scoreData.score);
		ScoringCalc.Bonus 				= DataModeler.ConvStrToInt( _scoreData.bonus);
		ScoringCalc.TotalScore 			= DataModeler.ConvStrToInt( _scoreData.totalScore);
		if ( ScoringCalc.CurrTotalScore > ScoringCalc.TotalScore) {
			ScoringCalc.TopLevel 		= ScoringCalc.CurrLevel;
			ScoringCalc.Score 			= ScoringCalc.CurrScore;
			ScoringCalc.Bonus 			= ScoringCalc.CurrBonus;
			ScoringCalc.TotalScore 		= ScoringCalc.CurrTotalScore;
			_scoreData					= new ScoreData{
				idx 					= "1", 
				level 					= ScoringCalc.TopLevel.ToString(), 
				bonus 					= ScoringCalc.Bonus.ToString(), 
				score 					= ScoringCalc.Score.ToString(), 
				totalScore 				= ScoringCalc.TotalScore.ToString()
			};
			DataModeler.SaveChallengeScoreData( _scoreData);
		}
	}
	
	private void CheckStageMode( int _threshold)
	{
		if ( ScoringCalc.HealthPoint > 0 && ScoringCalc.Monster < _threshold) {
			SceneConfig.youLostLabel.renderer.enabled = false;
			SceneConfig.youWinLabel.renderer.enabled = true;
			SceneConfig.nextBtn.active = true;
		} else {
			SceneConfig.youLostLabel.renderer.enabled = true;
			SceneConfig.youWinLabel.renderer.enabled = false;
			SceneConfig.nextBtn.active = false;
			// On a loss the hidden next button's spot is reused for the retry button.
			SceneConfig.retryBtn.transform.position = SceneConfig.nextBtn.transform.position;
		}
	}
	
	private void CheckChallengeMode( int _threshold)
	{
		if ( ScoringCalc.HealthPoint > 0 && ScoringCalc.Monster < _threshold) {
			SceneConfig.youLostLabel.renderer.enabled = false;
			SceneConfig.youWinLabel.renderer.enabled = true;
			// In challenge mode retry is hidden in both outcomes; a loss also hides next and moves
			// the menu button to retry's spot.
			SceneConfig.retryBtn.renderer.enabled = false;
			SceneConfig.retryBtn.active = false;
			SceneConfig.nextBtn.active = true;
		} else {
			SceneConfig.youLostLabel.renderer.enabled = true;
			SceneConfig.youWinLabel.renderer.enabled = false;
			SceneConfig.retryBtn.renderer.enabled = false;
			SceneConfig.nextBtn.renderer.enabled = false;
			SceneConfig.retryBtn.active = false;
			SceneConfig.nextBtn.active = false;
			SceneConfig.menuBtn.transform.position = SceneConfig.retryBtn.transform.position;
		}
	}
	#endregion
	
	private void InitLevelManager()
	{
		switch( nGameMode)
		{
		case (int)SceneConfig.MODE.STAGE:
			InitStageLevel();
			break;
		case (int)SceneConfig.MODE.CHALLENGE:
			InitChallengeLevel();
			break;
		default:
			InitStageLevel();
			break;
		}
	}
	
	private void DoLevelManager()
	{
		DoLevel();
	}
	
	private void CheckStageAtFirst()
	{
		// STAGE
		ScoreData _currScoreData	 	= DataModeler.LoadCurrStageScore();
		ScoringCalc.CurrLevel 			= DataModeler.ConvStrToInt( _currScoreData.level);
		currLevel 							= ScoringCalc.CurrLevel;
		Debug.Log ( "[GameController:CheckStageAtFirst] CurrLevel=" + ScoringCalc.CurrLevel);
		ScoringCalc.CurrBonus 	= 0;
		ScoringCalc.CurrScore	= 0;
		ScoringCalc.CurrTotalScore = 0;
		// from level data
		LevelData[] 	_allLevelData 	= DataModeler.LoadLevelData();
		
		// Starts the level at full health taken from the level data for currLevel.
		ScoringCalc.HealthPointMax 		= DataModeler.ConvStrToInt( _allLevelData[currLevel].healthPointMax);
		ScoringCalc.HealthPoint 		= DataModeler.ConvStrToInt( _allLevelData[currLevel].healthPointMax);
	}
	
	private void InitStageLevel()
	{
		// check from score data
		CheckStageAtFirst();
		// option check
		OptionsData 	_optData 	= DataModeler.LoadOptions();
		OptionControl.VibOn 		= (_optData.vibration == "1") ? true : false;
		OptionControl.SoundOn 	= (_optData.sound == "1") ? true : false;
		// LEVEL DATA
		LevelData[] 	_allLevelData 	= DataModeler.LoadLevelData();
		
		// Each entry of the level's enemyCount and enemyType arrays is one wave, so both arrays
		// must have the same length and at least one entry, since Count[0] is read below.
		EnemyManager.colMax								= _allLevelData[currLevel].enemyCount.Length;
		EnemyManager.currCol 							= 0;
		EnemyManager.Count								= new int[EnemyManager.colMax];
		EnemyManager.Type 								= new int[EnemyManager.colMax];
		ScoringCalc.CountGameOver							= 0;
		for( int i=0; i<EnemyManager.colMax; i++)
		{
			EnemyManager.Count[i] = DataModeler.ConvStrToInt( _allLevelData[currLevel].enemyCount[i]);
			ScoringCalc.CountGameOver += EnemyManager.Count[i];
			EnemyManager.Type[i] = DataModeler.ConvStrToInt( _allLevelData[currLevel].enemyType[i]);
		}
		// The monster target is the total enemy count minus one: waves of 3 and 4 give 6.
		ScoringCalc.CountGameOver = ScoringCalc.CountGameOver - 1;
		ScoringCalc.MonsterTotal = ScoringCalc.CountGameOver;
		ScoringCalc.Monster = ScoringCalc.CountGameOver;
		// Bullets grow for lower levels: 6 monsters with LevelMax 10 at level 8 give 6 * 3 = 18.
		ScoringCalc.Bullet = ScoringCalc.CountGameOver * (ScoringCalc.LevelMax - currLevel + 1);
		idxLevel										= 0;
		// The first wave's count is loaded here, so DoLevel starts spawning from wave 0
		// immediately.
		EnemyManager.currRow							= EnemyManager.Count[0];
		lastTime = Time.time;
		delayTime										= DataModeler.ConvStrToFloat( _allLevelData[currLevel].delayTime);
	}
	
	private void CheckChallengeAtFirst()
	{
		ScoreData _currScoreData	 	= DataModeler.LoadCurrChallengeScore();
		// Level, scores and health are reset only when the stored challenge record has idx 0;
		// otherwise the level already in ScoringCalc.CurrLevel is kept, with its health untouched.
		if ( _currScoreData.idx == "0") {
			ScoringCalc.CurrLevel 			= DataModeler.ConvStrToInt( _currScoreData.level);
			ScoringCalc.CurrBonus 			= 0;
			ScoringCalc.CurrScore			= 0;
			ScoringCalc.CurrTotalScore 		= 0;
			// from level data
			LevelData[] 	_allLevelData 	= DataModeler.LoadLevelData();
		
			// Indexes level data with the loaded level; currLevel is only updated at the end of the
			// method.
			ScoringCalc.HealthPointMax 		= DataModeler.ConvStrToInt( _allLevelData[ScoringCalc.CurrLevel].healthPointMax);
			ScoringCalc.HealthPoint 		= DataModeler.ConvStrToInt( _allLevelData[ScoringCalc.CurrLevel].healthPointMax);
		}
		currLevel 							= ScoringCalc.CurrLevel;
	}
	
	private void InitChallengeLevel()
	{
		// check from score data
		CheckChallengeAtFirst();
		// option check
		OptionsData 	_optData 	= DataModeler.LoadOptions();
		OptionControl.VibOn 		= (_optData.vibration == "1") ? true : false;
		OptionControl.SoundOn 	= (_optData.sound == "1") ? true : false;
		// LEVEL DATA
		LevelData[] 	_allLevelData 	= DataModeler.LoadLevelData();
		
		EnemyManager.colMax							= _allLevelData[currLevel].enemyCount.Length;
		EnemyManager.currCol 							= 0;
		EnemyManager.Count								= new int[EnemyManager.colMax];
		EnemyManager.Type 								= new int[EnemyManager.colMax];
		ScoringCalc.CountGameOver							= 0;
		for( int i=0; i<EnemyManager.colMax; i++)
		{
			EnemyManager.Count[i] = DataModeler.ConvStrToInt( _allLevelData[currLevel].enemyCount[i]);
			ScoringCalc.CountGameOver += EnemyManager.Count[i];
			EnemyManager.Type[i] = DataModeler.ConvStrToInt( _allLevelData[currLevel].enemyType[i]);
		}
		ScoringCalc.CountGameOver = ScoringCalc.CountGameOver - 1;
		ScoringCalc.MonsterTotal = ScoringCalc.CountGameOver;
		ScoringCalc.Monster = ScoringCalc.CountGameOver;
		ScoringCalc.Bullet = ScoringCalc.CountGameOver * (ScoringCalc.LevelMax - currLevel + 1);
		idxLevel										= 0;
		EnemyManager.currRow							= EnemyManager.Count[0];
		lastTime = Time.time;
		delayTime										= DataModeler.ConvStrToFloat( _allLevelData[currLevel].delayTime);
	}

	private void DoLevel()
	{
		// Each time delayTime passes, one step runs and the timer restarts even when all waves are
		// done.
		if ( Time.time > lastTime + delayTime) {
			if ( idxLevel < EnemyManager.colMax) {
				// Advancing to the next wave takes a step of its own: counts 2 and 1 give spawn,
				// spawn, advance, spawn, advance, then idxLevel equals colMax and spawning stops.
				if ( EnemyManager.currRow <= 0) {
					// Loads the next wave's count; past the last wave nothing more spawns.
					EnemyManager.currRow 	= ++idxLevel < EnemyManager.colMax ? EnemyManager.Count[idxLevel] : 0;
				} else {
					OnCreateEnemy( EnemyManager.Type[idxLevel]);
					EnemyManager.currRow--;
				}
			}
			lastTime = Time.time;
		}
	}
		
	private void LevelEnd()
	{
		
	}
	#endregion
}
