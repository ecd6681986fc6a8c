/*
 * Builds the game's fixed master data (three player units, seven enemy types, three bonuses, 35
 * levels, starting scores and options) and persists each set through SecureStore under its own
 * string key. InitalizeGameData clears the store first. It then fills typed arrays with
 * string-valued records and hands each one to a matching Save method, and each Load method reads
 * the same key back. Each level draws one of six preset enemy wave tables at random, so two
 * initializations can produce different level sets. IsSecureData reports whether the nine
 * initialized keys are all present in PlayerPrefs.
 */
using UnityEngine;
using System;

public class DataModeler:MonoBehaviour
{
    /// <summary>
    /// Sizes playerData and the playerType list built from it; the initializer fills exactly
    /// indices 0 to 2.
    /// </summary>
    public const int PLAYER_MAX = 3;
    /// <summary>
    /// Matches the seven enemyData entries and the seven slots in every enemy wave row, whose type
    /// values run from 0 to 6.
    /// </summary>
    public const int ENEMY_MAX = 7;
    /// <summary>
    /// Sizes bonusData; all three slots are filled.
    /// </summary>
    public const int BONUS_MAX = 3;
    /// <summary>
    /// Number of generated levels; also saved as levelMax and used in the delay formula, where
    /// level i gets 0.05 × (35 − i).
    /// </summary>
    public const int LEVEL_MAX = 35;

    private const int ENEMY_GROUP_MAX = 32;//ステージの敵グループの最大数
    
    private const string PLAYER_BASE_PATH = "Game/Player/Player";
    private const string ENEMY_BASE_PATH = "Game/Enemy/Enemy";
    private const string BONUS_BASE_PATH = "Game/Bonus/Bonus";


    /// <summary>
    /// string型をint型に変換する
    /// </summary>
    public static int ConvStrToInt( string strText ){
        // Delegates entirely to SecureStore, which decides the result for null or malformed text.
        return SecureStore.ConvertStrToInt(strText);
    }

    /// <summary>
    /// string型をfloat型に変換する
    /// </summary>
    public static float ConvStrToFloat( string strText ){
        // Delegates to SecureStore; the value produced for any given text depends on its parsing
        // rules.
        return SecureStore.ConvertStrToFloat(strText);
    }

    /// <summary>
    /// 座標テキストをVector3に変換する
    /// </summary>
    public static Vector3 ConvStrToPos( string[] pos ){
        // Reads exactly indices 0, 1 and 2, so the array needs at least three entries; extra
        // entries are ignored and fewer throw IndexOutOfRangeException. For pos0 below this gives
        // (-13.63, 0.1384, 0.0) if the strings parse as ordinary decimals.
        float x = ConvStrToFloat(pos[0]);
        float y = ConvStrToFloat(pos[1]);
        float z = ConvStrToFloat(pos[2]);
        return new Vector3(x,y,z);
    }


    /// <summary>
    /// ゲームで使用するマスターデータを初期化する
    /// </summary>
    public static void InitalizeGameData()
    {
        // Allocated up front but filled only in the level loop further down, after playerData
        // exists, because every level copies the player names.
        LevelData[] levelData = new LevelData[LEVEL_MAX];

        //保存済みのデータをすべて削除する
        SecureStore.ClearAll();

        /********************************************************
         * プレイヤーパラメーター
         */
        PlayerData[] playerData = new PlayerData[PLAYER_MAX];
        // Kept as strings to match the pos member it is assigned to; ConvStrToPos can turn such a
        // triple back into a Vector3.
        string[] pos0 = {"-13.63", "0.1384", "0.0"};//取り付け位置
        // Player 0 has mineralForUse 0 and damageToEnemy 1; the two entries below raise these to
        // 120/2 and 150/3.
        playerData[0] = new PlayerData { //プレイヤーID
                                         idx = "0", //プレイヤー機タイプ
                                         type = "tank", //プレイヤー機名称
                                         name = "player0", //プレイヤー機タグ名称
                                         tagName = "tank", //プレイヤー機ロード先
                                         loadPath = "Game/Player/Player0/player0", //弾アセットパス
                                         bombPath = "Game/Player/Player0/bomb", //火花アセットパス
                                         sparkPath = "Game/Player/Player0/spark", //爆発アセットパス
                                         explorePath = "Game/Player/Player0/explore", //座標
                                         pos = pos0, //使用鉱石量
                                         mineralForUse = "0", //通常弾発射数
                                         bullet = "1", //弾速
                                         bombSpeed = "20.0f", //メンテナンス時間
                                         maintainSec = "1", //メンテナンスで強化された弾強度。
                                         upgrade = "0", //敵に与えるダメージ
                                         damageToEnemy = "1"};

        // Sits to the right of pos0 at x -13.08, and shares that x with pos2, which differs only
        // in height (0.1484 versus 0.319).
        string[] pos1 = {"-13.08", "0.1484", "0.0"};//取り付け位置
        playerData[1] = new PlayerData { idx = "1", 
                                         type = "Airforce", 
                                         name = "player1", 
                                         tagName = "antiAirCraft", 
                                         loadPath = "Game/Player/Player1/player1",
                                         bombPath = "Game/Player/Player1/bomb",
                                         sparkPath = "Game/Player/Player1/spark",
                                         explorePath = "Game/Player/Player1/explore",
                                         pos = pos1,
                                         mineralForUse = "120",
                                         bullet = "1",
                                         bombSpeed = "20.0f",
                                         maintainSec = "1",
                                         upgrade = "0",
                                         damageToEnemy = "2"};

        string[] pos2 = {"-13.08", "0.319", "0.0"};
        // Shares type and tagName with playerData[1]; the two differ in name, asset paths,
        // position, mineral cost and damage.
        playerData[2] = new PlayerData { idx = "1", 
                                         type = "Airforce", 
                                         name = "player2", 
                                         tagName = "antiAirCraft", 
                                         loadPath = "Game/Player/Player2/player2",
                                         bombPath = "Game/Player/Player2/bomb",
                                         sparkPath = "Game/Player/Player2/spark",
                                         explorePath = "Game/Player/Player2/explore",
                                         pos = pos2,
                                         mineralForUse = "150",
                                         bullet = "1",
                                         bombSpeed = "20.0f",
                                         maintainSec = "1",
                                         upgrade = "0",
                                         damageToEnemy = "3"};
        //データベースに保存する
        SavePlayers(playerData);


        /********************************************************
         * エネミーパラメーター
         */
        EnemyData[] enemyData = new EnemyData[ENEMY_MAX];
        // Across enemies 0 to 6, speed rises from 15 to 30 and life from 2 to 7 (enemies 5 and 6
        // both have 7). Score steps by 50 from 100 to 400, each with a matching scoreAnim name.
        enemyData[0] = new EnemyData { //エネミーID
                                       idx = "0",
                                       //エネミーの種類
                                       type = "Airforce", 
                                       //エネミータグ名称
                                       name = "enemy0",
                                       tagName = "dragon",
                                       loadPath = "Game/Enemy/Enemy0/enemy0",
                                       //攻撃assetパス
                                       firePath = "Game/Enemy/Enemy0/fire",
                                       explorePath = "Game/Enemy/Enemy0/explore",
                                       speed = "15.0f",
                                       pathType = "0",
                                       life = "2",
                                       createFreq = "1.5f",
                                       shotFreq = "2.5f",
                                       bullet = "1", //弾数
                                       altitude = "3",
                                       damageToUser = "5",
                                       score = "100",
                                       scoreAnim = "Score100",
                                       mineral = "5"};

        // pathType across the seven entries is 0, 2, 0, 0, 5, 1, 0, so this record is the only one
        // using 2.
        enemyData[1] = new EnemyData { idx = "1",
                                       type = "Airforce", 
                                       name = "enemy1",
                                       tagName = "phoenix",
                                       loadPath = "Game/Enemy/Enemy1/enemy1",
                                       firePath = "Game/Enemy/Enemy1/fire",
                                       explorePath = "Game/Enemy/Enemy1/explore",
                                       speed = "16.0f",
                                       pathType = "2",
                                       life = "3",
                                       createFreq = "2.5f",
                                       shotFreq = "2.5f",
                                       bullet = "1",
                                       altitude = "3",
                                       damageToUser = "5",
                                       score = "150",
                                       scoreAnim = "Score150",
                                       mineral = "10"};

        // createFreq grows by 1.0 per entry, from 1.5 for enemy0 to 7.5 for enemy6, while shotFreq
        // stays at 2.5 for all seven.
        enemyData[2] = new EnemyData { idx = "2",
                                       type = "Airforce",
                                       name = "enemy2",
                                       tagName = "enemy2",
                                       loadPath = "Game/Enemy/Enemy2/enemy2",
                                       firePath = "Game/Enemy/Enemy2/fire",
                                       explorePath = "Game/Enemy/Enemy2/explore",
                                       speed = "17.0f",
                                       pathType = "0",
                                       life = "4",
                                       createFreq = "3.5f",
                                       shotFreq = "2.5f",
                                       bullet = "1",
                                       altitude = "3",
                                       damageToUser = "5",
                                       score = "200",
                                       scoreAnim = "Score200",
                                       mineral = "10"};

        // mineral is 10 for every enemy except enemy0, which gives 5.
        enemyData[3] = new EnemyData { idx = "3",
                                       type = "Airforce", 
                                       name = "enemy3",
                                       tagName = "enemy3",
                                       loadPath = "Game/Enemy/Enemy3/enemy3",
                                       firePath = "Game/Enemy/Enemy3/fire",
                                       explorePath = "Game/Enemy/Enemy3/explore",
                                       speed = "18.0f",
                                       pathType = "0",
                                       life = "5",
                                       createFreq = "4.5f",
                                       shotFreq = "2.5f",
                                       bullet = "1",
                                       altitude = "3",
                                       damageToUser = "5",
                                       score = "250",
                                       scoreAnim = "Score250",
                                       mineral = "10"};

        // tagName follows the enemyN pattern from index 2 onward, while enemies 0 and 1 use dragon
        // and phoenix.
        enemyData[4] = new EnemyData { idx = "4",
                                       type = "Airforce", 
                                       name = "enemy4",
                                       tagName = "enemy4",
                                       loadPath = "Game/Enemy/Enemy4/enemy4",
                                       firePath = "Game/Enemy/Enemy4/fire",
                                       explorePath = "Game/Enemy/Enemy4/explore",
                                       speed = "20f",
                                       pathType = "5",
                                       life = "6",
                                       createFreq = "5.5f",
                                       shotFreq = "2.5f",
                                       bullet = "1",
                                       altitude = "3",
                                       damageToUser = "5",
                                       score = "300",
                                       scoreAnim = "Score300",
                                       mineral = "10"};

        // Speed goes up by 1 per entry for enemies 0 to 3, then jumps to 20, 25 and 30 over the
        // last three.
        enemyData[5] = new EnemyData { idx = "5",
                                       type = "Airforce", 
                                       name = "enemy5",
                                       tagName = "enemy5",
                                       loadPath = "Game/Enemy/Enemy5/enemy5",
                                       firePath = "Game/Enemy/Enemy5/fire",
                                       explorePath = "Game/Enemy/Enemy5/explore",
                                       speed = "25.0f",
                                       pathType = "1",
                                       life = "7",
                                       createFreq = "6.5f",
                                       shotFreq = "2.5f",
                                       bullet = "1",
                                       altitude = "3",
                                       damageToUser = "5",
                                       score = "350",
                                       scoreAnim = "Score350",
                                       mineral = "10"};

        // Shares life 7 with enemy5; like every entry, it has damageToUser 5 and altitude 3.
        enemyData[6] = new EnemyData { idx = "6",
                                       type = "Airforce", 
                                       name = "enemy6",
                                       tagName = "enemy6",
                                       loadPath = "Game/Enemy/Enemy6/enemy6",
                                       firePath = "Game/Enemy/Enemy6/fire",
                                       explorePath = "Game/Enemy/Enemy6/explore",
                                       speed = "30.0f",
                                       pathType = "0",
                                       life = "7",
                                       createFreq = "7.5f",
                                       shotFreq = "2.5f",
                                       bullet = "1",
                                       altitude = "3",
                                       damageToUser = "5",
                                       score = "400",
                                       scoreAnim = "Score400",
                                       mineral = "10"};
        // Saved before the level tables are built; the values in enemyType below span 0 to 6, the
        // same range as this array's indices.
        SaveEnemies(enemyData);
        
        /********************************************************
         * ボーナスパラメーター
         */
        BonusData[] bonusData = new BonusData[BONUS_MAX];
        // Bonus idx values run from 1 to 3, while array positions run from 0 to 2. Between the
        // three records, only score (100, 150, 200), name, tagName and asset paths differ.
        bonusData[0] = new BonusData { //ボーナスID
                                       idx = "1", //ボーナスタイプ
                                       type = "Airforce", //ボーナスのタグ名
                                       name = "bonus0", //タグ名
                                       tagName = "bonus0", //ボーナスのアセットパス
                                       loadPath = "Game/Bonus/Bonus0/bonus0", 
                                       effectPath = "Game/Bonus/Bonus0/bonuseffect0", 
                                       score = "100", //ボーナスのスコア
                                       speed = "2", //落下速度
                                       freq = "5", //出現頻度
                                       maintainSec = "1", //持続秒数
                                       downType = "1"};

        bonusData[1] = new BonusData { idx = "2", 
                                       type = "Airforce", 
                                       name = "bonus1",
                                       tagName = "bonus1",
                                       loadPath = "Game/Bonus/Bonus1/bonus1", 
                                       effectPath = "Game/Bonus/Bonus1/bonuseffect1",
                                       score = "150",
                                       speed = "2",
                                       freq = "5",
                                       maintainSec = "1",
                                       downType = "1"};

        bonusData[2] = new BonusData { idx = "3", 
                                       type = "Airforce", 
                                       name = "bonus2",
                                       tagName = "bonus2",
                                       loadPath = "Game/Bonus/Bonus2/bonus2", 
                                       effectPath = "Game/Bonus/Bonus2/bonuseffect2",
                                       score = "200",
                                       speed = "2",
                                       freq = "5",
                                       maintainSec = "1",
                                       downType = "1"};
        // Saved as one array under the BonusData key, like players and enemies.
        SaveBonus(bonusData);
        
        
        /********************************************************
         * レベルメーター
         */
        string[] playerCount = {"1", "1", "1"};//プレイヤー隊の数量
        // Copies the three player names, so each level's playerType entries 0 to 2 line up with
        // playerData 0 to 2. All 35 levels are given this same array instance, as they are with
        // playerCount.
        string[] playerType = {playerData[0].name, playerData[1].name, playerData[2].name}; //プレイヤーのタイプ
        // Level i gets delayTime 0.05 × (35 − i): about 1.75 for level 0, down to 0.05 for level
        // 34, so later levels get shorter delays.
        float delayTimeBase = 0.05f; //次の敵のボールまでの時差の基盤
        
        //敵グループの数量
		string[][] enemyGroup = new string[][] {
			new string[]{"5", "7", "10", "5", "7", "15", "6"},
			new string[]{"7", "5", "10", "7", "5", "15", "6"},
			new string[]{"10", "5", "7", "15", "5", "7", "6"},
			new string[]{"10", "7", "5", "15", "7", "5", "6"},
			new string[]{"5", "10", "7", "5", "15", "7", "6"},
			new string[]{"7", "10", "5", "7", "15", "5", "6"}
		};
        
        //敵グループの種類
		string[][] enemyType = new string[][] {
			new string[]{"0", "1", "2", "3", "1", "2", "3"},
			new string[]{"1", "0", "2", "4", "3", "4", "6"},
			new string[]{"2", "0", "1", "5", "3", "4", "6"},
			new string[]{"2", "1", "0", "5", "4", "3", "6"},
			new string[]{"0", "2", "1", "3", "5", "4", "6"},
			new string[]{"1", "2", "0", "4", "5", "3", "6"}
		};
		
        // Each of the six wave rows above is a reordering of the same seven counts 5, 5, 6, 7, 7,
        // 10 and 15, so every row sums to 55, the enemySeqTotal saved for each level.
        int i = 0;
		string[] enemyCount = new string[enemyGroup[0].Length];
        string[] enemyTypes = new string[enemyType[0].Length];
        // Logs 7, the slot count that every row of both tables shares.
        Debug.Log("[DataModeler] _enemyCount[0].Length=" + enemyGroup[0].Length);

        // The row index is drawn anew for each level with the int overload of Random.Range, whose
        // upper bound is exclusive. Rows 0 to 5 are therefore possible, levels can repeat rows,
        // and the resulting set can differ between initializations.
        for( i=0; i<LEVEL_MAX; i++ ){

			//0から5のランダムな値を算出して、現在の敵グループのインデックスを決定する。
			int enemyGroupIdx = UnityEngine.Random.Range( 0, 6 );

            //レベルごとに別の配列を用意する
            enemyCount = new string[enemyGroup[0].Length];
            // Fresh arrays on each pass keep levels independent; reusing one array would leave
            // every LevelData pointing at the last level's contents.
            enemyTypes = new string[enemyType[0].Length];
            
            //敵の数をコピーする
            for( int j=0; j<enemyGroup[0].Length; j++ ){
                // Slot j of the count row and slot j of the type row come from the same chosen
                // row, so enemyCount[j] and enemyTypes[j] stay paired. For example, row 2 pairs
                // count 10 with type 2 and count 15 with type 5.
                enemyCount[j] = enemyGroup[enemyGroupIdx][j];
            }
            
            //敵の種類をコピーする
            for( int k=0; k<enemyType[0].Length; k++ ){
                // The loop bounds come from row 0's length, which is valid because every row has
                // seven entries.
                enemyTypes[k] = enemyType[enemyGroupIdx][k];
            }

            // idx is the zero-based loop index as text, so levels are stored as "0" to "34".
            // healthPointMax, lifeMax, positions and totals are the same for every level; only
            // delayTime, enemyCount and enemyType vary.
            levelData[i] = new LevelData { idx = i.ToString(), 
                                            healthPointMax = "5", 
                                            lifeMax = "3", 
                                            playerPosX = "0.0f",//ひとつのマップを生成したら、デフォルト位置からX方向に移動させておく
                                            playerPosY = "0.0f",
                                            playerSeqTotal = "3",//プレイヤーグループ数の設定
                                            enemySeqTotal = "55",//すべての敵グループの数を足したもの
                                            delayTime = (delayTimeBase * (LEVEL_MAX-i)).ToString(), 
                                            playerCount = playerCount, 
                                            playerType = playerType, 
                                            enemyCount = enemyCount, 
                                            enemyType = enemyTypes}; 
        }
        // Written after the loop finishes, so the LevelData key receives all 35 entries in one
        // write.
        SaveLevelData(levelData);
        
        /********************************************************
         * スコアデータ
         */
        //ステージスコアを初期できする
        ScoreData scoreData = new ScoreData{ idx = "1", 
                                             level = "1", 
                                             levelMax = LEVEL_MAX.ToString(), 
                                             bonus = "0",
                                             score = "0",
                                             totalScore = "0" };

        // Each of these four writes uses its own key with identical values, so their order doesn't
        // change the stored result.
        SaveStageScoreData(scoreData);

        SaveChallengeScoreData(scoreData);

        // The Curr keys get the same starting values as the stage and challenge keys above.
        SaveCurrStageScore(scoreData);

        SaveCurrChallengeScore(scoreData);

        //オプションを初期化する
        OptionsData optionsData = new OptionsData{ idx = "1",
                                                   vibration = "1",
                                                   sound = "1" };

        // With this write, every key listed in IsSecureData has been passed to a Save method.
        SaveOptions(optionsData);

    }

    //
    // Check Secure Data
    //
    public static bool IsSecureData()
    {
        // These are the nine keys that InitalizeGameData saves; GameMode is not among them, so a
        // missing game mode doesn't make this return false.
        string[] key = {"PlayerData", "EnemyData", "BonusData", "LevelData", "ScoreStageData", "ScoreChallengeData", "CurrScoreStage", "CurrScoreChallenge", "OptionsData"};
        int cnt = 0;

        // Counts the keys that are present instead of returning early; since the list has no
        // duplicates, cnt reaches 9 only when every key exists.
        foreach( string k in key ){
            if( PlayerPrefs.HasKey(k) ){
                cnt++;
            }
        }
        // cnt can't exceed key.Length, so >= acts as equality: the result is true when all nine
        // keys are present and false if even one is missing (8 of 9 returns false).
        return cnt >= key.Length ? true:false;
    }

    //
    // GameMode
    //
    public static GameMode LoadGameMode(){
        // InitalizeGameData never saves a GameMode and IsSecureData doesn't check for one, so this
        // key may be absent after initialization.
        GameMode gameMode = SecureStore.Load<GameMode>("GameMode");
        return gameMode;
    }

    /// <summary>
    /// Overwrites whatever is stored under "GameMode"; of the keys in this class, it is the only
    /// one InitalizeGameData doesn't write.
    /// </summary>
    public static void SaveGameMode(GameMode gameMode){
        SecureStore.Save<GameMode>("GameMode",gameMode);
    }

    //
    // PlayerData
    //
    public static PlayerData[] LoadPlayers(){
        // The key string must match SavePlayers and the IsSecureData list exactly; renaming one
        // without the others breaks loading or the presence check.
        PlayerData[] playerData = SecureStore.Load<PlayerData[]>("PlayerData");
        return playerData;
    }

    /// <summary>
    /// Replaces the whole array under one key; there is no per-player save, so changing one player
    /// means saving all of them.
    /// </summary>
    public static void SavePlayers(PlayerData[] playerData){
        SecureStore.Save<PlayerData[]>("PlayerData",playerData);
    }

    //
    // EnemyData
    //
    public static EnemyData[] LoadEnemies(){
        // Reads the single EnemyData key that SaveEnemies writes and IsSecureData checks.
        EnemyData[] enemyData = SecureStore.Load<EnemyData[]>("EnemyData");
        return enemyData;
    }

    /// <summary>
    /// A whole-array write, like SavePlayers.
    /// </summary>
    public static void SaveEnemies(EnemyData[] enemyData){
        SecureStore.Save<EnemyData[]>("EnemyData",enemyData);
    }

    //
    // BonusData
    //
    public static BonusData[] LoadBonus(){
        // Reads the BonusData key that SaveBonus writes; the three bonuses come back as one array.
        BonusData[] bonusData = SecureStore.Load<BonusData[]>("BonusData");
        return bonusData;
    }

    public static void SaveBonus(BonusData[] bonusData){
        SecureStore.Save<BonusData[]>("BonusData",bonusData);
    }

    //
    // LevelData
    //
    public static LevelData[] LoadLevelData(){
        // Returns the level array as one unit; a level's position in it matches its idx string for
        // data written by InitalizeGameData.
        LevelData[] levelData = SecureStore.Load<LevelData[]>("LevelData");
        return levelData;
    }

    /// <summary>
    /// LevelData has no per-level key, so changing one level means loading, editing and saving the
    /// full array.
    /// </summary>
    public static void SaveLevelData(LevelData[] levelData){
        SecureStore.Save<LevelData[]>("LevelData",levelData);
    }

    //
    // ScoreStageData
    //
    public static ScoreData LoadStageScoreData(){
        // The stage and challenge score keys start identical after initialization but are read and
        // written independently.
        ScoreData scoreData = SecureStore.Load<ScoreData>("ScoreStageData");
        return scoreData;
    }

    public static void SaveStageScoreData(ScoreData scoreData){
        SecureStore.Save<ScoreData>("ScoreStageData",scoreData);
    }

    //
    // ScoreChallengeData
    //
    public static ScoreData LoadChallengeScoreData(){
        ScoreData scoreData = SecureStore.Load<ScoreData>("ScoreChallengeData");
        return scoreData;
    }

    public static void SaveChallengeScoreData(ScoreData scoreData){
        SecureStore.Save<ScoreData>("ScoreChallengeData", scoreData);
    }

    //
    // CurrScoreStage
    //
    public static ScoreData LoadCurrStageScore(){
        // Uses the same ScoreData type as the stage score, stored under a separate key, so the two
        // records can hold different values.
        ScoreData curScoreData = SecureStore.Load<ScoreData>("CurrScoreStage");
        return curScoreData;
    }

    public static void SaveCurrStageScore(ScoreData score){
        SecureStore.Save<ScoreData>("CurrScoreStage", score);
    }

    //
    // CurrScoreChallenge
    //
    public static ScoreData LoadCurrChallengeScore(){
        ScoreData curScoreData = SecureStore.Load<ScoreData>("CurrScoreChallenge");
        return curScoreData;
    }

    public static void SaveCurrChallengeScore(ScoreData score){
        SecureStore.Save<ScoreData>("CurrScoreChallenge", score);
    }

    //
    // OptionsData
    //
    public static OptionsData LoadOptions(){
        // After initialization, this holds options with vibration and sound both "1".
        OptionsData options = SecureStore.Load<OptionsData>("OptionsData");
        return options;
    }

    /// <summary>
    /// Its key is the last entry in the IsSecureData list.
    /// </summary>
    public static void SaveOptions(OptionsData optionsData){
        SecureStore.Save<OptionsData>("OptionsData",optionsData);
    }
}
/// <summary>
/// Every member is a string, numbers included (speed "15.0f", life "2"), so readers need
/// ConvStrToFloat or ConvStrToInt before doing arithmetic.
/// </summary>
[Serializable]
public class EnemyData{
    public string idx{ get; set; }
    public string type{ get; set; }
    public string name{ get; set; }
    public string tagName{ get; set; }
    public string loadPath{ get; set; }
    public string firePath{ get; set; }
    public string explorePath{ get; set; }
    public string speed{ get; set; }
    public string pathType{ get; set; }
    public string life{ get; set; }
    public string createFreq{ get; set; }
    public string shotFreq{ get; set; }
    public string bullet{ get; set; }
    public string altitude{ get; set; }
    public string damageToUser{ get; set; }
    public string score{ get; set; }
    public string scoreAnim{ get; set; }
    public string mineral{ get; set; }
}
/// <summary>
/// Holds one mode string; within this class it is written only through SaveGameMode.
/// </summary>
[Serializable]
public class GameMode{
    public string mode{ get; set; }
}
/// <summary>
/// As InitalizeGameData builds them, playerCount and playerType hold three entries and enemyCount
/// and enemyType hold seven.
/// </summary>
[Serializable]
public class LevelData{
    public string idx{ get; set; }
    public string healthPointMax{ get; set; }
    public string lifeMax{ get; set; }
    public string playerPosX{ get; set; }
    public string playerPosY{ get; set; }
    public string playerSeqTotal{ get; set; }
    public string enemySeqTotal{ get; set; }
    public string delayTime;
    public string[] playerCount{ get; set; }
    public string[] playerType{ get; set; }
    public string[] enemyCount{ get; set; }
    public string[] enemyType{ get; set; }
}
