/*
 * Makes an enemy fire its prefab from its "front" child each time shotFreq seconds pass. The
 * prefab path and interval come from the enemy record whose index is parsed from the object's
 * name.
 */
using UnityEngine;

public class EnemyFire : MonoBehaviour {
	
	EnemyData _enemy;
	float _fireFreq;
	float _lastShot;
	GameObject fireClone;
	int _idx;
	
	// Use this for initialization
	void Start () {
		_idx = SceneConfig.OnFindIdx(gameObject.name);
		EnemyData[] enemies = DataModeler.LoadEnemies();
		_enemy = enemies[_idx];
				
		_fireFreq = DataModeler.ConvStrToFloat(enemies[_idx].shotFreq);
		_lastShot = Time.time; // timer start
	}
	
	// Update is called once per frame
	void Update () {
		// The timer starts in Start, so the first shot comes one interval after spawn. For
		// example, shotFreq 2 starting at t=10 fires just after t=12.
		if ((Time.time > _lastShot + _fireFreq))
		{
            Fire();
		}
	}
	
	void Fire () {
		Transform front = gameObject.transform.Find("front");
		fireClone = Instantiate(Resources.Load(_enemy.firePath), front.position, front.rotation) as GameObject;
		fireClone.name = "fire";

		_lastShot = Time.time;
	}
}
