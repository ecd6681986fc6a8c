/*
 * Lays out a 4×5 grid of stage buttons from a prefab and numbers their labels 1 to 20. Each
 * button's state comes from the saved current level: earlier stages are "victory" and disabled,
 * the current one is "next" and enabled, and later ones are "locked". Pressing an enabled button
 * calls loadStage by name, which loads "scene1".
 */
using UnityEngine;

public class StageBtn : MonoBehaviour {
	private UIStateToggleBtn myPrefab;
	
	private SpriteText _sprText;
	
	private Transform _transObj;
	
	private int _currLevel;
	private int _maxLevel;
	
	private void CheckAllClear()
	{
	}
	
	private int cnt = 0;
	private float w;
	private float h;
	private int row = 4;
    private int col = 5;
	
	// Use this for initialization
	
	void Awake() {
		// With nothing saved, play starts at level 1.
		ScoreData scoreData = DataModeler.LoadCurrStageScore();
		
		if (scoreData != null) {
			_currLevel = DataModeler.ConvStrToInt(scoreData.level);
			_maxLevel = DataModeler.ConvStrToInt(scoreData.levelMax);
		} else {
			_currLevel = 1;
			_maxLevel = 14;
		}
	}
	
	void Start () {
		// w and h are the world x and y of the screen's top-right corner, and they scale the whole
		// grid.
		Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0.0f));
		w = pos.x;
		h = pos.y;
		
        float x = 0f;
        float y = 0f;

        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < col; j++)
            {
                myPrefab = Instantiate(Resources.Load("MenuX/stageBtn", typeof(UIStateToggleBtn))) as UIStateToggleBtn;
                // Post-increment makes the names 0-based and the labels 1-based. The first button
                // is named "0" and labelled "1".
                myPrefab.name = (cnt++).ToString();
                myPrefab.scriptWithMethodToInvoke = this;
                myPrefab.methodToInvoke = "loadStage";

				// For example, with w=10, column 0 sits at x = -5 - 2 = -7 and each column adds
				// 10/6 + 1.5 ≈ 3.17. With h=6, row 0 sits at y = 4.5 and each row subtracts 6/5 +
				// 0.9 = 2.1.
				x = -w/2 - 2 + ((w / (col + 1)) + 1.5f) * j;
                y = h - (h / 4.0f) - ((h / (row + 1)) + 0.9f) * i;
                myPrefab.transform.position = new Vector3(x, y, -10.0f);
				
				_transObj = myPrefab.transform.Find("levelText");
				_sprText = _transObj.GetComponent<SpriteText>();
				_sprText.Text = cnt.ToString();

				_transObj.transform.position = new Vector3(myPrefab.transform.position.x + 0.25f, myPrefab.transform.position.y, myPrefab.transform.position.z);
				
				// The check uses the 1-based label number. With current level 3, buttons 1–2 are
				// victory, 3 is next, and 4–20 are locked.
				if (cnt < _currLevel) {
					myPrefab.SetToggleState("victory");
					myPrefab.controlIsEnabled = false;
				} else if (cnt == _currLevel) {
					myPrefab.SetToggleState("next");
					myPrefab.controlIsEnabled = true;
				} else if (cnt > _currLevel) {
					myPrefab.SetToggleState("locked");
					myPrefab.controlIsEnabled = false;
				}
            }
        }
	}

	void OnGUI()
	{
	}
	
	private void loadStage()
	{
		Application.LoadLevel("scene1");
	}

	// Update is called once per frame
	void Update () {
	}
}
