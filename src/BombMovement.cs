/*
 * Moves a fired bomb in a straight line toward the click position saved when it spawned, and
 * removes it once it arrives or leaves a square play area. Start reads the player record whose
 * index comes from the bomb's name, to get the speed and the spark prefab. In shot mode 1,
 * FixedUpdate also pushes the rigidbody on every physics step. On arrival the bomb leaves a spark
 * clone that lasts one second.
 */
using UnityEngine;

public class BombMovement : MonoBehaviour {
	public static GameObject Tank
	{
        get;
        set;
    }
	public GameObject sparks;
	
	float bombSpeed;
	
	private GameObject _tank;
	TankFire _tankFire;

	Vector3 _tankPos;
	Vector3 _bombDirection;
	
	Vector3 _bombDirection2;
	Vector3 _bombAngle;
	Vector3 _mousePos;
	
	int _maxRange = 20;
	int _minRange = -20;
	
	int _idx;
	
	float _startTime;

	Vector3 _elevationAngle;
	Vector3 _elevation;
	float _throwForce;
	
	float _angle;
	
	float closeDistance = 0.5f;
	
	// Use this for initialization
	void Awake () {
		// The click position is copied once here, so later clicks do not steer a bomb already in
		// flight.
		_mousePos = SceneConfig.mousePos;
	}

	void Start () {

		_idx = SceneConfig.OnFindIdx(gameObject.name);

		PlayerData[] players = DataModeler.LoadPlayers();
		Vector3 Front = DataModeler.ConvStrToPos(players[_idx].pos);
		bombSpeed = DataModeler.ConvStrToFloat(players[_idx].bombSpeed);
		
		string sparkPath = players[_idx].sparkPath;
		sparks = Resources.Load(sparkPath) as GameObject;
		sparks.name = "spark" + _idx.ToString();

		_tankPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0);

		// The direction is normalized so that bombSpeed alone sets the distance per second. For
		// example, a target 3 right and 4 up gives (0.6, 0.8).
		_bombDirection = (_mousePos - _tankPos).normalized;
		_bombDirection2 = _mousePos - _tankPos;

		Debug.DrawLine(_tankPos, _mousePos, Color.green);

		// Translate works in local space by default, so resetting the rotation makes the local
		// axes match the world direction worked out above.
		transform.rotation = Quaternion.AngleAxis(0, new Vector3(0, 0, 1));

		_startTime = Time.time;

		_elevationAngle = new Vector3(45f, 0, 0);
		_throwForce = 2.35f;
	}
	
	void FixedUpdate()
	{
		if (ScoringCalc.ShotMode == 1)	// bomb throwing phisics applied in heavy tank mode
		{
			// Rotates forward by 45° about x, then drops z so the push stays in the 2D plane.
			_elevation = Quaternion.Euler(_elevationAngle) * transform.forward;
			_elevation.z = 0;
		 
			gameObject.rigidbody.AddForce(_elevation * _throwForce);			
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(_bombDirection * bombSpeed * Time.deltaTime);

		_bombDirection2 = _mousePos - gameObject.transform.position;
		// Squared lengths avoid a square root. 0.5² = 0.25, so the bomb explodes within 0.5 units
		// of the target.
		if (_bombDirection2.sqrMagnitude < closeDistance * closeDistance) {
			GameObject clone = Instantiate(sparks, transform.position, transform.rotation) as GameObject;	//make sparks
			clone.name = "explore" + _idx.ToString();
			Destroy(clone, 1.0f);	//delay(1sec) destroy spark object
			Destroy(gameObject);
		}
		
		//boundary destroy
		if (transform.position.x < _minRange || transform.position.x > _maxRange 
			|| transform.position.y < _minRange || transform.position.y > _maxRange) {
			// Any x or y outside -20..20 removes the bomb with no sparks.
			Destroy(gameObject);
		}
	}
}
