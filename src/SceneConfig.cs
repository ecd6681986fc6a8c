/*
 * Static registry of the scene's UI objects. Awake looks most of them up by name with
 * GameObject.Find and stores them in static properties, so other scripts can reach labels,
 * buttons, sprite texts and panels without their own lookups. ScoringCalc.Update, for example,
 * writes every frame into the SpriteText properties filled here. The static helpers wrap Find plus
 * GetComponent, and OnFindIdx turns the digits in an object's name into an int. Because the values
 * are static, the references from the most recent Awake are the ones all scripts see.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class SceneConfig : MonoBehaviour {
    /// <summary>
    /// The explicit numbering makes STAGE cast to 1 and CHALLENGE to 2.
    /// </summary>
    public enum MODE { STAGE = 1, CHALLENGE = 2 };

    public static GameObject monsterLabel{ get; set; }
	public static GameObject metalLabel{ get; set; }
    public static GameObject lifeLabel{ get; set; }
    public static GameObject scoreLabel{ get; set; }

    public static GameObject youLostLabel{ get; set; }
    public static GameObject youWinLabel { get; set; }

    public static GameObject statusBar{ get; set; }
    public static GameObject monsterBar{ get; set; }
	/// <summary>
	/// Awake allocates exactly three entries, guide0 to guide2, so only indices 0 to 2 are valid.
	/// </summary>
	public static GameObject[] guideArr{ get; set; }

	
	public static GameObject optionsBtn{ get; set;}
	public static GameObject playBtn{ get; set;}
	public static GameObject enemySpeedBtn{ get; set;}
	public static GameObject gameSpeedBtn{ get; set;}
	public static GameObject gameModeBtn{ get; set;}
	public static GameObject itemBtn{ get; set;}
	public static GameObject menuBtn{ get; set;}
	public static GameObject retryBtn{ get; set;}
	public static GameObject nextBtn{ get; set;}
    /// <summary>
    /// Unlike the GameObject buttons above, these two hold the UIStateToggleBtn component itself.
    /// </summary>
    public static UIStateToggleBtn upgrade1Btn{ get; set;}
    public static UIStateToggleBtn upgrade2Btn{ get; set;}
	
	public static SpriteText monsterSprText{ get; set;}
	public static SpriteText metalSprText{ get; set;}
    public static SpriteText lifeSprText{ get; set;}
    public static SpriteText scoreSprText{ get; set;}
    public static SpriteText bulletSprText{ get; set; }

    /// <summary>
    /// ScoringCalc.Update fills the Pn texts from TopLevel, Bonus, Score and TotalScore, and the
    /// Curr texts below from the matching Curr values.
    /// </summary>
    public static SpriteText levelPnSprText{ get; set;}
    public static SpriteText bonusPnSprText { get; set; }
    public static SpriteText scorePnSprText { get; set; }
    public static SpriteText totalPnSprText { get; set; }

    public static SpriteText currLevelPnSprText{ get; set;}
    public static SpriteText currBonusPnSprText { get; set; }
    public static SpriteText currScorePnSprText { get; set; }
    public static SpriteText currTotalPnSprText { get; set; }

	public static Vector3 mousePos{ get; set; }
	public static Vector3 touchPos{ get; set; }

    public static UIPanelManager uiPanelManager{ get; set; }
    public static UIPanel resultPanel{ get; set; }
    public static UIPanel optionsPanel { get; set; }


	// Use this for initialization
	void Awake () {

        // Unity runs Awake on the scene's objects before any of their Start methods. Scripts that
        // read these statics from Start or Update, such as ScoringCalc, therefore find them
        // already set.
        monsterLabel = OnFindGameObject("Monster");
        metalLabel = OnFindGameObject("Metal");
        scoreLabel = OnFindGameObject("score");

        youLostLabel = OnFindGameObject("YouLostLabel");
        youWinLabel = OnFindGameObject("YouWinLabel");

        // A new array is made on each Awake, so reloading the scene replaces the earlier
        // references rather than adding to them.
        guideArr = new GameObject[3];
        guideArr[0] = OnFindGameObject("guide0");
        guideArr[1] = OnFindGameObject("guide1");
        guideArr[2] = OnFindGameObject("guide2");

        menuBtn = OnFindGameObject("MenuButton");
        nextBtn = OnFindGameObject("NextButton");
        retryBtn = OnFindGameObject("RetryButton");
        itemBtn = OnFindGameObject("itembtn");


        upgrade1Btn = OnFindUISateToggleBtn("upgrade1btn");
        upgrade2Btn = OnFindUISateToggleBtn("upgrade2btn");

        // Each of these lookups throws if its named object is missing or inactive when Awake runs
        // (see OnFindSprText).
        monsterSprText = OnFindSprText("MonsterCount");
        metalSprText = OnFindSprText("MetalCount");
        scoreSprText = OnFindSprText("scoreCount");
        bulletSprText = OnFindSprText("BulletCount");

        levelPnSprText = OnFindSprText("LevelLabel");
        bonusPnSprText = OnFindSprText("BonusLabel");
        scorePnSprText = OnFindSprText("ScoreLabel");
        totalPnSprText = OnFindSprText("TotalScoreLabel");

        currLevelPnSprText = OnFindSprText("CurrLevelLabel");
        currBonusPnSprText = OnFindSprText("CurrBonusLabel");
        currScorePnSprText = OnFindSprText("CurrScoreLabel");
        currTotalPnSprText = OnFindSprText("CurrTotalScoreLabel");

        uiPanelManager = OnFindUIPanelManager("UIPanelManager");
        resultPanel = OnFindUIPanel("ResultPanel");
        optionsPanel = OnFindUIPanel("OptionPanel");

	}
	
	void Start () {

	}
	void Update () {

	}

    /// <summary>
    /// Returns null when no active object has this name.
    /// </summary>
    public static GameObject OnFindGameObject(string objName) {
        return GameObject.Find(objName);
    }
    /// <summary>
    /// GetComponent is called straight on the Find result, so a missing or inactive object raises a
    /// NullReferenceException. The other component helpers below behave the same way.
    /// </summary>
    public static SpriteText OnFindSprText(string objName) {
        return GameObject.Find(objName).GetComponent<SpriteText>();
    }
    public static PackedSprite OnFindPackedSprite(string objName) {
        return GameObject.Find(objName).GetComponent<PackedSprite>();
    }
    public static UIPanelManager OnFindUIPanelManager(string objName) {
        return GameObject.Find(objName).GetComponent<UIPanelManager>();
    }
    public static UIPanel OnFindUIPanel(string objName) {
        return GameObject.Find(objName).GetComponent<UIPanel>();
    }
    public static UIStateToggleBtn OnFindUISateToggleBtn(string objName) {
        return GameObject.Find(objName).GetComponent<UIStateToggleBtn>();
    }
    /// <summary>
    /// Strips every non-digit and parses what is left, so "bonus12" gives 12 and "a1b2" also gives
    /// 12. A name without digits makes int.Parse throw a FormatException.
    /// </summary>
    public static int OnFindIdx(string objName) {
        string noNumberStr = Regex.Replace(objName, @"\D", string.Empty);
        return int.Parse( noNumberStr );
    }

}
