/*
 * Loads the player's explosion prefab in Awake, using the index from the tank's name. Each trigger
 * hit by an object tagged "DragonFire" shows that explosion for one second at z -10 and lowers the
 * shared HealthPoint by one. The tank is destroyed only by a hit that lands when HealthPoint is
 * already zero or below.
 */
using UnityEngine;

public class TankCollision : MonoBehaviour {
	public GameObject explore;
	
	int _idx;
	int _healthPoint = 1;
	
	int _life = 1;
	
	// Use this for initialization
	void Awake () {
		_idx = SceneConfig.OnFindIdx(gameObject.name);
		
		PlayerData[] players = DataModeler.LoadPlayers();
		string explorePath = players[_idx].explorePath;
		explore = Resources.Load(explorePath) as GameObject;
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "DragonFire") {
			Vector3 pos = this.transform.position;
			pos.z = -10.0f;
			GameObject TankExplore = Instantiate(explore, pos, this.transform.rotation) as GameObject;
			Destroy(TankExplore, 1.0f);
			
			// For example, with HealthPoint 1 the first hit drops it to 0 and the tank stays. The
			// next hit destroys the tank.
			if (ScoringCalc.HealthPoint <= 0) {
				Destroy(gameObject);
			} else {
				ScoringCalc.HealthPoint -= _healthPoint;
			}
		}
	}
}
