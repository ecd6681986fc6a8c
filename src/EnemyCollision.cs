/*
 * Tracks an enemy's life, read from the enemy record whose index comes from its name, and resolves
 * hits from objects tagged "Bomb" or named "MissileExplore". Each hit lowers life, spawns the
 * enemy's explosion prefab for one second and plays the sound. A hit that leaves life above zero
 * updates the HP gauge. A hit that takes it to zero or below shows a score popup, credits the
 * shared ScoringCalc counters and destroys the enemy. The audio component's enabled state follows
 * OptionControl.SoundOn on every frame.
 */
using UnityEngine;

public class EnemyCollision : MonoBehaviour {

	public AudioClip snd = null;
	
	EnemyData _enemy;

	Transform _hpTrans;
	PackedSprite _hpSprite;

	int _idx;
	int _points;
	int _life;
	int _mineral;
	string _strScoreAnim;
	// Use this for initialization
	void Awake() {
		// Applied in Awake so the setting holds before the first frame, and Update keeps
		// reapplying it.
		if (OptionControl.SoundOn == true) {
			audio.enabled = true;
		} else {
			audio.enabled = false;
		}
	}

	void Start () {
		_idx = SceneConfig.OnFindIdx(gameObject.name);
		
		EnemyData[] enemies = DataModeler.LoadEnemies();
		_enemy = enemies[_idx];
		
		_life = DataModeler.ConvStrToInt(enemies[_idx].life);
		_points = DataModeler.ConvStrToInt(enemies[_idx].score);
		_mineral = DataModeler.ConvStrToInt(enemies[_idx].mineral);
		_strScoreAnim = enemies[_idx].scoreAnim;
		
		_hpTrans = gameObject.transform.Find("hpenemy");
		_hpSprite = _hpTrans.gameObject.GetComponent<PackedSprite>();
		
		// Shows the starting life on the gauge as soon as the enemy spawns.
		OnChangeHPGauge();
	}
	
	// Update is called once per frame
	void Update () {
		if (OptionControl.SoundOn == true) {
			audio.enabled = true;
		} else {
			audio.enabled = false;
		}		
	}
	
	private void OnChangeHPGauge()
	{
		// The display is capped at 5, so life 8 plays "HP5Anim" and life 3 plays "HP3Anim".
		// Negative life plays nothing.
		if (_life >= 5) {
			_hpSprite.PlayAnim("HP5Anim");
		}
		else if (_life < 5 && _life >= 0) {
			string hpAnim = "HP" + _life.ToString() + "Anim";
			_hpSprite.PlayAnim(hpAnim);
		}
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.name == "MissileExplore") {
			Debug.Log("missileasdasdasdasdasdasdda");
		}
		
		// Every hit on a living enemy costs one life first, and the checks below add to it. Example:
		// a bomb whose name yields index 2 costs 1 + 2 = 3, and a "MissileExplore" hit costs 1 + 7 = 8.
		if (_life > 0 && (col.gameObject.tag == "Bomb" || col.gameObject.name == "MissileExplore")) {
			Debug.Log("[EnemyCollision:OnTriggerEnter] col.gameObject.tag = " + col.gameObject.tag);
			_life--;

			if (col.gameObject.name != null && col.gameObject.tag == "Bomb") {
				int idx = SceneConfig.OnFindIdx(col.gameObject.name);
				if (idx == 1)
					_life--;
				else if (idx == 2)
					_life -= 2;
			}

			if (col.gameObject.name == "MissileExplore") {
				_life -= 7;
			}

			// Overkill still counts as a kill. For example, life 2 hit by a missile drops to -6.
			if (_life <= 0) {
				GameObject explore = Instantiate(Resources.Load(_enemy.explorePath)) as GameObject;
				explore.transform.position = gameObject.transform.position;
			
				GameObject score = Instantiate(Resources.Load("Game/Enemy/Score/score")) as GameObject;
				Vector3 enemyPos = gameObject.transform.position;
				score.transform.position = new Vector3(enemyPos.x, enemyPos.y, -10.0f);

				CalcScore();

				PackedSprite ps = score.gameObject.GetComponent<PackedSprite>();
				ps.PlayAnim(_strScoreAnim);

				Debug.Log("[EnemyCollision] idx = " + _idx + ", scoreAnim="+_strScoreAnim);
				Destroy(score, 1.0f);
			
				if (col.gameObject.name != "MissileExplore") {
					Destroy(col.gameObject);	// bomb destroy or missile destroy?
				}
			
				OnCheckSound();
				
				// PlayClipAtPoint plays from its own temporary source, so the clip keeps sounding
				// after this source is disabled and the enemy is destroyed.
				audio.enabled = false;
			
				Destroy(col.gameObject);	// bomb destroy몬스터 폭팔 조각?
				Destroy(explore, 1.0f);
			
				Destroy(gameObject);		// destory enemy

				if (OptionControl.VibOn == true) {
					iPhoneUtils.Vibrate();
				}
			} else {
				OnChangeHPGauge();
				GameObject explore = Instantiate(Resources.Load(_enemy.explorePath)) as GameObject;
				explore.transform.position = gameObject.transform.position;
				
				OnCheckSound();
				
				// On a non-fatal hit the projectile is always removed, whether it is a bomb or a
				// missile explosion.
				Destroy(col.gameObject, 0);	//sprite bomb 와 sprite missile은 destory
				Destroy(explore, 1.0f);
			}
		}
	}
	
	private void OnCheckSound()
	{
		if (OptionControl.SoundOn == true && snd != null) {
			AudioSource.PlayClipAtPoint(snd, gameObject.transform.position);	
		}
	}
	
	private void CalcScore()
	{
		// Runs once per kill because the enemy is destroyed in the same hit. It adds points and
		// mineral and lowers Monster and CountGameOver by one each.
		ScoringCalc.CurrScore += _points;
		ScoringCalc.Metal += _mineral;
		ScoringCalc.Monster-=1;
		ScoringCalc.CountGameOver-=1;
	}
}
