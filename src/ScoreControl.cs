/*
 * Shows the saved results for stage and challenge modes on eight SpriteText objects found by name.
 * It also tracks pointer input as the menu does: a press flag, the world position, and whether an
 * option button was hit. Start fills the button name list, registers the listener with the scene's
 * UIManager, then fills the texts once. The texts it finds stay in static properties.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreControl : MonoBehaviour {
	public static SpriteText levelStageST 	 { get; set; }
	public static SpriteText bonusStageST { get; set; }
	public static SpriteText scoreStageST 	 { get; set; }
	public static SpriteText totalStageST 	 { get; set; }

	public static SpriteText levelChallengeST  { get; set; }
	public static SpriteText bonusChallengeST  { get; set; }
	public static SpriteText scoreChallengeST  { get; set; }
	public static SpriteText totalChallengeST  { get; set; }
	public static Vector3 MousePos
	{
        get;
        set;
    }
	
	public static bool ClickedUI {
		get;
		set;
	}
	
	public static bool MouseClicked
	{
        get;
        set;
    }
	
	private List<string> _objNameList = new List<string>();
	
	
	public void MyDelegate(POINTER_INFO ptr)
	{
		// Reset on every event, so it is true only for a PRESS. NO_CHANGE leaves the position and
		// ClickedUI as they were.
		MouseClicked = false;
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE)
		{
			return;
		}
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
		{
			MouseClicked = true;
		}
		
		Vector3 mouse = Camera.main.ScreenToWorldPoint(new Vector3(ptr.origPos.x, ptr.origPos.y, 0f));
		MousePos = new Vector3(mouse.x, mouse.y, 0);
		
		// A pointer that hits nothing keeps the previous ClickedUI value.
		if (ptr.hitInfo.transform != null)
		{
			ClickedUI = false;
			foreach (string obj in _objNameList)
			{
				if (ptr.hitInfo.transform.gameObject.name == obj)
				{
					ClickedUI = true;
					break;
				}
			}
		}
	}
	
	private void InitGameObjName()
	{
		_objNameList.Add("Sound");
		_objNameList.Add("Vib");
	}
	
	// Use this for initialization
	void Start () {
		InitGameObjName();
		
        GameObject goUIManager = GameObject.Find("UIManager");
        UIManager uiManager = goUIManager.GetComponent<UIManager>();
        uiManager.AddMouseTouchPtrListener(MyDelegate);
		
		DisplayScore();
	}
	
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
	}
	
	public static SpriteText OnFindSprText(string objName)
	{
		 // GameObject.Find returns null when no active object has that name, so a missing label
		 // stops DisplayScore with a NullReferenceException.
		 return GameObject.Find(objName).GetComponent<SpriteText>();
	}
	
	private void DisplayScore()
	{
		levelStageST = OnFindSprText("StageLevel");
		bonusStageST = OnFindSprText("StageBonus");
		scoreStageST = OnFindSprText("StageScore");
		totalStageST = OnFindSprText("StageTotal");
		
		levelChallengeST = OnFindSprText("ChallengeLevel");
		bonusChallengeST = OnFindSprText("ChallengeBonus");
		scoreChallengeST = OnFindSprText("ChallengeScore");
		totalChallengeST = OnFindSprText("ChallengeTotal");

		ScoreData stageScore = DataModeler.LoadStageScoreData();

		// With nothing saved, each field shows a bare "0". Saved values are zero-padded instead.
		if (stageScore == null) {
			levelStageST.Text = "0";
			bonusStageST.Text = "0";
			scoreStageST.Text = "0";
			totalStageST.Text = "0";
		} else {
			// The padding widths differ by field. Level 7 shows "0007", bonus or score 120 shows
			// "00120", and total 3450 shows "00003450".
			levelStageST.Text = DataModeler.ConvStrToInt(stageScore.level).ToString("D4");
			bonusStageST.Text = DataModeler.ConvStrToInt(stageScore.bonus).ToString("D5");
			scoreStageST.Text = DataModeler.ConvStrToInt(stageScore.score).ToString("D5");
			totalStageST.Text = DataModeler.ConvStrToInt(stageScore.totalScore).ToString("D8");
		}		
		
		ScoreData challengeScore = DataModeler.LoadChallengeScoreData();
		
		if (challengeScore == null) {
			levelChallengeST.Text = "0";
			bonusChallengeST.Text = "0";
			scoreChallengeST.Text = "0";
			totalChallengeST.Text = "0";
		} else {			
			levelChallengeST.Text = DataModeler.ConvStrToInt(challengeScore.level).ToString("D4");
			bonusChallengeST.Text = DataModeler.ConvStrToInt(challengeScore.bonus).ToString("D5");
			scoreChallengeST.Text = DataModeler.ConvStrToInt(challengeScore.score).ToString("D5");
			totalChallengeST.Text = DataModeler.ConvStrToInt(challengeScore.totalScore).ToString("D8");
		}
	}
}
