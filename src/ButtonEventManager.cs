/*
 * Drives the in-game UI. Awake registers MyDelegate as the UIManager pointer listener, loads
 * player data and locks both upgrade buttons. Each frame, Update recomputes which upgrade buttons
 * are available and steps a reset timer. Once an upgrade purchase starts that timer, it counts
 * down and calls OnGamePlayerChange to return to player 0. Button handlers read toggle states by
 * finding named objects, then change Time.timeScale or static settings on GameController and
 * ScoringCalc. Result handlers restore time scale and load scenes; the next-level path updates and
 * saves level data before reloading scene1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonEventManager : MonoBehaviour {
    /// <summary>
    /// Timer phases: START sets the duration, RUN counts down, STOP fires the player reset once,
    /// and FINISH is idle.
    /// </summary>
    private enum RESET_TIMER { START=0, RUN, STOP, FINISH };
    private int _timeScale;
    private PlayerData[] _playerData;
    private float _resetTimer;
    private int _resetTimerFlag;
    /// <summary>
    /// Names of hit objects that MyDelegate counts as UI clicks.
    /// </summary>
    private List<string> _objNameList = new List<string>();
    #region property
    public static bool ClickedUI { get; set; }
    public static bool MouseClicked { get; set; }
    #endregion property

    #region pointer event definition
    /// <summary>
    /// MouseClicked is true only for a PRESS event. A NO_CHANGE event returns early, which leaves
    /// ClickedUI and SceneConfig.mousePos as the previous event set them.
    /// </summary>
    public void MyDelegate(POINTER_INFO ptr)
    {   // 마우스 포인터 이벤트
        MouseClicked = false;
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE) return;
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
        {
            MouseClicked = true;
        }
        else
        {
            MouseClicked = false;
        }

        // Converts the original screen position to world space with depth 0, and stores it with z
        // forced to 0.
        Vector3 uiPos = Camera.main.ScreenToWorldPoint(new Vector3(ptr.origPos.x, ptr.origPos.y, 0));
        SceneConfig.mousePos = new Vector3(uiPos.x, uiPos.y, 0);

        // Cleared first, so a miss or a hit on an object whose name is not in the list reads
        // false.
        ClickedUI = false;
        if (ptr.hitInfo.transform != null)
        {
            ClickedUI = false;
            foreach(string objName in _objNameList)
            {
                if(ptr.hitInfo.transform.gameObject.name == objName)
                {
                    ClickedUI = true;
                    break;
                }
            }
        }
    }
    #endregion

    #region Custom Method
    private void InitGameObjName()
    {
        _objNameList.Add("UIPanel");
        _objNameList.Add("enemyspeedbtn");
        _objNameList.Add("shotmodebtn");
        _objNameList.Add("gamespeedbtn");
        _objNameList.Add("itembtn");
        _objNameList.Add("playbtn");
        _objNameList.Add("upgrade1btn");
        _objNameList.Add("upgrade2btn");
        _objNameList.Add("optionsbtn");
        _objNameList.Add("player0");
        _objNameList.Add("player1");
        _objNameList.Add("player2");
        _objNameList.Add("sound");
        _objNameList.Add("vib");
    }

    /// <summary>
    /// Needs an active object with this exact name that carries a UIStateToggleBtn. Otherwise Find
    /// or GetComponent yields null and the dereference throws.
    /// </summary>
    private int GetStateNum(string GameObjName)
    {
        GameObject obj = GameObject.Find(GameObjName);
        UIStateToggleBtn state = obj.GetComponent<UIStateToggleBtn>();

        return state.StateNum;
    }

    /// <summary>
    /// Advances one phase per call. START only sets the duration, so the countdown begins on the
    /// next frame. Path mode (ShotMode 1) gives 5 s, about 300 frames at 60 fps, then STOP resets
    /// the player and parks in FINISH. Any other ShotMode keeps the previous _resetTimer value.
    /// </summary>
    private void CheckResetTimer(int resetTimerFlag)
    {
        switch(resetTimerFlag)
        {
            case (int)RESET_TIMER.START:
                if(ScoringCalc.ShotMode == 0) _resetTimer = 30f;
                else if(ScoringCalc.ShotMode == 1) _resetTimer = 5f;
                _resetTimerFlag = (int)RESET_TIMER.RUN;
                break;
            case (int)RESET_TIMER.RUN:
                _resetTimer -= Time.deltaTime;
                if(_resetTimer <= 0.0f)
                {
                    _resetTimerFlag = (int)RESET_TIMER.STOP;
                }
                break;
            case (int)RESET_TIMER.STOP:
                OnGamePlayerChange();
                _resetTimerFlag = (int)RESET_TIMER.FINISH;
                break;
            case (int)RESET_TIMER.FINISH:
                break;
        }
    }

    /// <summary>
    /// Same locked result as the no-funds branch of CheckUpgradeAvailable: both buttons in "State
    /// 2" and disabled.
    /// </summary>
    private void OnUpgradeInit()
    {
        SceneConfig.upgrade1Btn.SetToggleState("State 2");
        SceneConfig.upgrade2Btn.SetToggleState("State 2");
        SceneConfig.upgrade1Btn.controlIsEnabled = false;
        SceneConfig.upgrade2Btn.controlIsEnabled = false;
    }
        
    /// <summary>
    /// Runs every frame and offers upgrades only while GamePlayerIdx is 0; any other index locks
    /// both buttons. The cost of entry 2 is tested first and enables both buttons. Otherwise the
    /// cost of entry 1 enables upgrade1 alone. With costs 100 and 50 and Metal 70, only upgrade1
    /// opens. _playerData must hold at least three entries.
    /// </summary>
    private void CheckUpgradeAvailable()
    {
        // Null until Awake loads it, or if LoadPlayers returns null; the buttons are then left as
        // they are.
        if (_playerData == null) return;
        if (ScoringCalc.Metal >= DataModeler.ConvStrToInt(_playerData[2].mineralForUse)
           && GameController.GamePlayerIdx == 0)
        {
            SceneConfig.upgrade1Btn.SetToggleState("State 1");
            SceneConfig.upgrade2Btn.SetToggleState("State 1");

            SceneConfig.upgrade1Btn.controlIsEnabled = true;
            SceneConfig.upgrade2Btn.controlIsEnabled = true;
        }
        else if (ScoringCalc.Metal >= DataModeler.ConvStrToInt(_playerData[1].mineralForUse)
                && GameController.GamePlayerIdx == 0)
        {
            SceneConfig.upgrade1Btn.SetToggleState("State 1");
            SceneConfig.upgrade2Btn.SetToggleState("State 2");

            SceneConfig.upgrade1Btn.controlIsEnabled = true;
            SceneConfig.upgrade2Btn.controlIsEnabled = false;
        }
        else
        {
            SceneConfig.upgrade1Btn.SetToggleState("State 2");            
            SceneConfig.upgrade2Btn.SetToggleState("State 2");

            SceneConfig.upgrade1Btn.controlIsEnabled = false;
            SceneConfig.upgrade2Btn.controlIsEnabled = false;
        }
    }
    #endregion

    // Use this for initialization
    void Awake()
    {
        // The name list is filled before the listener is registered, so the first pointer event
        // already sees it.
        InitGameObjName();
        GameObject uiManager = GameObject.Find("UIManager");
        UIManager pUI = uiManager.GetComponent<UIManager>();
        pUI.AddMouseTouchPtrListener(MyDelegate);
        _timeScale = 1;

        //plyaer data
        _playerData = DataModeler.LoadPlayers();

        // Idle until an upgrade purchase sets START.
        _resetTimerFlag = (int)RESET_TIMER.FINISH;
        OnUpgradeInit();
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Availability is checked before the timer step, so a reset to player 0 takes effect on
        // the button states in the next frame.
        CheckUpgradeAvailable();
        CheckResetTimer(_resetTimerFlag);
    }

    #region UI Button Event
    /// <summary>
    /// State 1 pauses. State 0 resumes at the chosen speed in _timeScale (1 or 2) rather than
    /// always 1. Any other state changes nothing.
    /// </summary>
    public void OnGamePlay()
    {
        Debug.Log("OnGamePlay !!!");
        int stateNum = GetStateNum("playbtn");
        if (stateNum == 1)
        {
            Debug.Log("Pause State !!!");
            Time.timeScale = 0.0f;
        }
        else if (stateNum == 0)
        {
            Debug.Log("Play State !!!");
            Time.timeScale = _timeScale;
        }
    }

    public void OnGameSpeedChange()
    {
        Debug.Log("OnGameSpeedChange !!!");
        // _timeScale mirrors the chosen speed so the exit and play buttons can restore it after a
        // pause.
        int stateNum = GetStateNum("gamespeedbtn");
        if (stateNum == 1)
        {
            Debug.Log("Game Speed UP !!!");
            Time.timeScale = 2f;
            _timeScale = 2;
        }
        else if (stateNum == 0)
        {
            Debug.Log("Game Speed Normal !!!");
            Time.timeScale = 1f;
            _timeScale = 1;
        }
    }

    /// <summary>
    /// State 1 sets 1.2 and 5; state 0 sets 3 and 20.
    /// </summary>
    public void OnGameEnemyCreateSpeedChange()
    {
        Debug.Log("OnGameEnemyCreateSpeedChange !!!");

        int stateNum = GetStateNum("enemyspeedbtn");
        if (stateNum == 1)
        {
            Debug.Log("Game Enemy Speed UP !!!");
            GameController.createEnemySpeed = 1.2f;
            GameController.waitTimeRange = 5f;
        }
        else if (stateNum == 0)
        {
            Debug.Log("Game Enemy Speed Normal !!!");
            GameController.createEnemySpeed = 3f;
            GameController.waitTimeRange = 20f;
        }
    }

    /// <summary>
    /// ShotMode also selects the reset timer length: 30 s for 0, 5 s for 1.
    /// </summary>
    public void OnShotModeChange()
    {
        Debug.Log("OnShotModeChange !!!");

        int stateNum = GetStateNum("shotmodebtn");

        if (stateNum == 1)
        {
            Debug.Log("Game Path Mode !!!");
            ScoringCalc.ShotMode = 1;
        }
        else if (stateNum == 0)
        {
            Debug.Log("Game Touch Mode !!!");
            ScoringCalc.ShotMode = 0;
        }
    }

    /// <summary>
    /// Only disables the item button here; the attack itself is started by OnGameAirAttack.
    /// </summary>
    public void OnGameItemUse()
    {
        Debug.Log("OnGameItemUse !!!");

        GameObject obj = GameObject.Find("itembtn");
        UIButton itemBtn = obj.GetComponent<UIButton>();
        itemBtn.controlIsEnabled = false;
    }

    public void OnGameOptions()
    {
        Debug.Log("OnGameOptions !!!");
    }

    /// <summary>
    /// Called by the reset timer when it expires, as well as directly.
    /// </summary>
    public void OnGamePlayerChange()
    {
        Debug.Log("OnGamePlayerChange");
        GameController.GamePlayerIdx = 0;
    }

    /// <summary>
    /// State 1 switches to player 1, charges the cost of entry 1 unless Metal is already at or
    /// below 0, and starts the reset timer. For example, Metal 120 with cost 50 becomes 70. State 0
    /// returns to player 0.
    /// </summary>
    public void OnGameUpgrade1Change()
    {
        Debug.Log("OnGameUpgrade1Change");

        int stateNum = GetStateNum("upgrade1btn");

        if (stateNum == 1)
        {
            Debug.Log("Player1  Mode !!!");
            GameController.GamePlayerIdx = 1;
            ScoringCalc.Metal = ScoringCalc.Metal <= 0 ? 0 : ScoringCalc.Metal -
                                  DataModeler.ConvStrToInt(_playerData[1].mineralForUse);
            _resetTimerFlag = (int)RESET_TIMER.START;
        }
        else if (stateNum == 0)
        {
            Debug.Log("Player0 Mode !!!");
            GameController.GamePlayerIdx = 0;
        }
    }

    /// <summary>
    /// Same flow as OnGameUpgrade1Change, but it uses player 2 and the cost of entry 2.
    /// </summary>
    public void OnGameUpgrade2Change()
    {
        Debug.Log("OnGameUpgrade2Change");
        int stateNum = GetStateNum("upgrade2btn");

        if (stateNum == 1)
        {
            Debug.Log("Player2 Mode !!!");
            GameController.GamePlayerIdx = 2;
            ScoringCalc.Metal = ScoringCalc.Metal <= 0 ? 0 : ScoringCalc.Metal -
                                  DataModeler.ConvStrToInt(_playerData[2].mineralForUse);
            _resetTimerFlag = (int)RESET_TIMER.START;
        }
        else if (stateNum == 0)
        {
            Debug.Log("Player0 Mode !!!");
            GameController.GamePlayerIdx = 0;
        }
    }

    /// <summary>
    /// Always flags the attack. A toggle state below 1 (state 0) then disables the item toggle, so
    /// the button is locked after this use.
    /// </summary>
    public void OnGameAirAttack()
    {
        Debug.Log("OnGameAirAttack");
        GameController.attackStart = true;

        int stateNum = GetStateNum("itembtn");

        if ((stateNum - 1) < 0)
        {
            GameObject obj = GameObject.Find("itembtn");
            UIStateToggleBtn itemBtn = obj.GetComponent<UIStateToggleBtn>();
            itemBtn.controlIsEnabled = false;
        }

    }

    #region LoadLevel
    /// <summary>
    /// Freezes time; OnClickExitButton later restores the chosen speed.
    /// </summary>
    public void OnClickOptionButton()
    {
        Debug.Log("OnClickOptionButton !!!");
        Time.timeScale = 0.0f;
    }

    /// <summary>
    /// Builds a status string for the scene1 stream: a fixed message when complete, otherwise a
    /// percentage such as 0.42 giving "42". It then yields one frame.
    /// </summary>
    IEnumerator LoadingProgress()
    {
        string _levelText = string.Empty;

        if (Application.GetStreamProgressForLevel("scene1") == 1.0f)
        {
            _levelText = "Level has been fully streamed!";
        }
        else
        {
            float percentageLoaded = Application.GetStreamProgressForLevel("scene1") * 100f;
            _levelText = percentageLoaded.ToString();
        }

        yield return null;
    }

    /// <summary>
    /// Resets time scale before loading, because a paused result screen leaves it at 0. Loads only
    /// if the menu scene is available.
    /// </summary>
    void OnGameMenu()
    {
        Time.timeScale = 1.0f;
        if (Application.CanStreamedLevelBeLoaded("menu"))
        {
            Application.LoadLevel("menu");
        }
    }

    void OnGameRestart()
    {
        if (Application.CanStreamedLevelBeLoaded("scene1"))
        {
            Application.LoadLevel("scene1");
        }
    }

    /// <summary>
    /// Advances the level and wraps past the maximum. With LevelMax 5, CurrLevel 5 becomes 6 and
    /// then 1. Saves the level, as strings, as both idx and level.
    /// </summary>
    void OnGameStageNext()
    {
        Debug.Log("[ButtonEventManager:OnGameStageNext]");
        ScoringCalc.CurrLevel++;
        Debug.Log("[ButtonEventManager:OnGameStageNext] CurrLevel=" + ScoringCalc.CurrLevel + ", LevelMax="+ScoringCalc.LevelMax);
        if (ScoringCalc.CurrLevel > ScoringCalc.LevelMax)
        {
            ScoringCalc.CurrLevel = 1;
        }

        ScoreData scoreData = new ScoreData();
        scoreData.idx = ScoringCalc.CurrLevel.ToString();
        scoreData.level = ScoringCalc.CurrLevel.ToString();
        scoreData.levelMax = ScoringCalc.LevelMax.ToString();
        DataModeler.SaveCurrStageScore(scoreData);
    }

    /// <summary>
    /// The float Random.Range can return its maximum. The cast then gives 1 up to LevelMax, and the
    /// check maps LevelMax to 1, so with LevelMax 5 the level is 1 to 4. The save also records
    /// bonus, score and total score.
    /// </summary>
    void OnGameChallengeNext()
    {
        Debug.Log("[ButtonEventManager:OnGameChallengeNext] CurrLevel=" + ScoringCalc.CurrLevel);
        ScoringCalc.CurrLevel = (int)Random.Range(1f, ScoringCalc.LevelMax);
        if (ScoringCalc.CurrLevel >= ScoringCalc.LevelMax)
        {
            ScoringCalc.CurrLevel = 1;
        }

        ScoreData scoreData = new ScoreData();
        scoreData.idx = ScoringCalc.CurrLevel.ToString();
        scoreData.level = ScoringCalc.CurrLevel.ToString();
        scoreData.levelMax = ScoringCalc.LevelMax.ToString();
        scoreData.bonus = ScoringCalc.CurrBonus.ToString();
        scoreData.score = ScoringCalc.CurrScore.ToString();
        scoreData.totalScore = ScoringCalc.CurrTotalScore.ToString();
        DataModeler.SaveCurrChallengeScore(scoreData);

        Debug.Log("[ButtonEventManager:OnGameChallengeNext] level=" + ScoringCalc.CurrLevel);
    }

    void OnGameNext()
    {
        Debug.Log("[ButtonEventManager:OnGameNext]");

		// Any mode other than challenge advances as a stage.
		switch (GameController.nGameMode) {
		case (int)SceneConfig.MODE.STAGE:
			OnGameStageNext ();
			break;
		case (int)SceneConfig.MODE.CHALLENGE:
			OnGameChallengeNext ();
			break;
		default:
			OnGameStageNext ();
			break;
		}

        // Progress is saved before scene1 reloads, so the new scene can read the chosen level.
        OnLoadScene("scene1");
    }

    /// <summary>
    /// Loads only if the scene can be streamed; otherwise it does nothing.
    /// </summary>
    void OnLoadScene(string sceneName)
    {
        if (Application.CanStreamedLevelBeLoaded(sceneName))
        {
            Application.LoadLevel(sceneName);
        }
    }
    #endregion

    #region Result
    /// <summary>
    /// Brings the result panel forward and freezes time until a result button resets it.
    /// </summary>
    public void OnDisplayResult()
    {
        Debug.Log("OnDisplayResult !!!");
        SceneConfig.resultPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
        Time.timeScale = 0.0f;
    }

    public void OnClickMenuButton()
    {
        Debug.Log("OnClickMenuButton !!!");

        Time.timeScale = 1.0f;
        SceneConfig.resultPanel.StartTransition(UIPanelManager.SHOW_MODE.DismissForward);
        OnGameMenu();
    }
    /// <summary>
    /// Reloads scene1 without changing CurrLevel, so the same level repeats.
    /// </summary>
    public void OnClickRetryButton()
    {
        Debug.Log("OnClickRetryButton !!!");
        Time.timeScale = 1.0f;
        OnGameRestart();
    }
    /// <summary>
    /// Resets time scale before OnGameNext saves progress and loads scene1.
    /// </summary>
    public void OnClickNextButton()
    {
        Debug.Log("OnClickNextButton !!!");
        Time.timeScale = 1.0f;
        SceneConfig.resultPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
        OnGameNext();
    }
    #endregion
    #region Exit
    /// <summary>
    /// Restores the player's chosen speed, 1 or 2, instead of a fixed 1.
    /// </summary>
    public void OnClickExitButton()
    {
        Debug.Log("OnClickExitButton !!!");
        Time.timeScale = _timeScale;
    }
    #endregion
    #endregion
}
