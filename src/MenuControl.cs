/*
 * Turns pointer events from the scene's UIManager into three static values read elsewhere, such as
 * by TankForIntro. These are whether this event is a press, the pointer's world position flattened
 * to z 0, and whether the hit object is one of the named option buttons. The class also holds
 * private handlers that save the chosen game mode. For challenge mode, that handler also saves a
 * fresh score record with a random level.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuControl : MonoBehaviour {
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
		// Cleared on every event, so MouseClicked is true only for a PRESS event. NO_CHANGE
		// returns here, leaving the position and ClickedUI as they were.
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
		
		// ClickedUI is recomputed only when the pointer hits something, so a miss keeps the
		// previous value.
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
		// The name list is filled before the listener is registered, so the first event already
		// sees it.
		InitGameObjName();
		
        GameObject goUIManager = GameObject.Find("UIManager");
        UIManager uiManager = goUIManager.GetComponent<UIManager>();
        uiManager.AddMouseTouchPtrListener(MyDelegate);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
	}
	
	private void OnStageMode()
	{
		GameMode gameMode = new GameMode();

		gameMode.mode = "1";	//1:STAGE, 2:CHALLENGE Mode
		
		DataModeler.SaveGameMode(gameMode);
		Debug.Log("[MenuControl:OnStageMode]");
	}
	
	private void OnChallengeMode()
	{
		GameMode gameMode = new GameMode();

		gameMode.mode = "2";	//1:STAGE, 2:CHALLENGE Mode

		if ( !DataModeler.IsSecureData()) {
			DataModeler.InitalizeGameData();
		}
		DataModeler.SaveGameMode(gameMode);
		
		// The integer maximum is exclusive, so the level is 1 to 9.
		int randomLevel = Random.Range(1, 10);
		ScoreData score = new ScoreData();
		score.idx = "0";
		score.level = randomLevel.ToString();
		score.levelMax = "0";
		score.bonus = "0";
		score.score = "0";
		score.totalScore = "0";
		DataModeler.SaveCurrChallengeScore(score);
		
		Debug.Log("[MenuControl:OnChallengeMode]");
	}
}
