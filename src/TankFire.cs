/*
 * Fires the player's bomb toward the clicked point. Awake loads the bomb, touch-marker and spark
 * prefabs for the index in the tank's name. Update chooses when to try firing from the shot mode
 * and click state. CheckTarget skips clicks on UI and enforces a minimum interval between shots.
 * Fire spends one shared bullet per bomb, plays the sound and shows a one-second spark at the
 * tank's front.
 */
using UnityEngine;

public class TankFire : MonoBehaviour {

	public AudioClip snd;
	
	public GameObject touch;

	public GameObject bomb;
	public GameObject spark;
	
	private Vector3 _mouseWorldPosition;
	private Vector3 _tankPosition;
	
	public Transform _tankFront;
	
	float _shotFreq;
	
	float _lastTime;
	
	bool _flag;
	
	int _idx;
	
	// Use this for initialization
	void Awake () {
		_idx = SceneConfig.OnFindIdx(gameObject.name);
		_tankFront = gameObject.transform.Find("front");
		
		PlayerData[] players = DataModeler.LoadPlayers();
		string bombPath = players[_idx].bombPath;
		bomb = Resources.Load(bombPath) as GameObject;
		
		touch = Resources.Load("Game/Touch/touch") as GameObject;
		
		string sparkPath =  "Game/Player/player" + _idx.ToString() + "/spark";
		spark = Resources.Load(sparkPath) as GameObject;
	}
	
	void Start () {
		// Indices 0 to 2 get a 0.3 s interval, and any other index gets 0.7 s.
		if (_idx == 0) {
			_shotFreq = 0.3f;
		} else if (_idx == 1) {
			_shotFreq = 0.3f;
		} else if (_idx == 2) {
			_shotFreq = 0.3f;
		} else {
			_shotFreq = 0.7f;
		}
		
		_lastTime = Time.time;
		
		_flag = false;
	}
	
	private void CheckTarget()
	{
		if (ButtonEventManager.ClickedUI)	// UI를 클릭했당~
			return;
		
		// For example, with a 0.3 s interval and the last shot at 5.0, the next is accepted after
		// 5.3. The touch marker and the timer reset happen even when Fire has no bullets to spend.
		if (Time.time > _lastTime + _shotFreq)	// 발사 딜레이 타임
		{
			Instantiate(touch, SceneConfig.mousePos, Quaternion.identity);	// Create Touch
			_tankPosition = _tankFront.position;
			Fire();
			_lastTime = Time.time;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (ScoringCalc.ShotMode == 0) {	// only screen is clicked, single shot
			if (ButtonEventManager.MouseClicked) { CheckTarget(); }
			// Mode 0 clears the latch, so switching to mode 1 waits for a fresh click.
			_flag = false;
		} else if (ScoringCalc.ShotMode == 1) {	// continuous shot
			// Once a click arrives, _flag stays set, so CheckTarget runs every frame without
			// further clicks until the mode returns to 0.
			if (ButtonEventManager.MouseClicked || _flag) { CheckTarget(); _flag = true; } 
		}
	}
	
   // Fire Bullet
	void Fire ()
	{
		// With no bullets left, nothing spawns and no sound plays.
		if (ScoringCalc.Bullet > 0) {
			OnCheckSound();
			
			var bombObj = Instantiate(bomb, _tankFront.position, _tankFront.rotation) as GameObject;	// Create Bomb
			// The "bomb"+index name is what BombMovement and EnemyCollision parse back into an
			// index.
			bombObj.name = "bomb" + _idx.ToString();
			ScoringCalc.Bullet-=1;
			
			var sparkObj = Instantiate(spark, _tankFront.position, _tankFront.rotation) as GameObject;	// Create Spark
			sparkObj.name = "spark" + _idx.ToString();
			Destroy(sparkObj, 1.0f);	//delay(1sec) destroy spark object
		}
	}
	
	public Vector3 GetTankPosition()
	{
		// Returns the front position at the last accepted shot, or zero before the first one.
		return _tankPosition;
	}

	private void OnCheckSound()
	{
		if (OptionControl.SoundOn == true && snd != null) {
			AudioSource.PlayClipAtPoint(snd, gameObject.transform.position);	
		}
	}	
}
