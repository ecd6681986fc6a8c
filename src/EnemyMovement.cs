using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the enemy along an iTween path, then restarts it on a random path from y = 50 once it
/// nears the end.
/// </summary>
public class EnemyMovement : MonoBehaviour {
	
	EnemyData[] _enemyData;
	float _enemySpeed;

	int _minRange = -20;
	int _maxRange = 10;

	int _idx;
	int _posIdx;
	
	Vector3[] _posArr;	//path position
	Vector3 _lastPos;	//last path position
	Vector3 _distance;	//rotation & distance from enemy to path
	
	string _pathType; 
	int _path;
	
	// Use this for initialization
	void Start () {
		_idx = SceneConfig.OnFindIdx(gameObject.name);
		
		_enemyData = DataModeler.LoadEnemies();
		_enemySpeed = DataModeler.ConvStrToFloat(_enemyData[_idx].speed);
		
		_pathType = string.Empty;
		// Path type "0" means random: Random.Range(1.0f, 5.0f) cast to int gives 1 to 4, since the
		// upper bound is below 5.
		if (_enemyData[_idx].pathType == "0") {
			_path = (int)Random.Range(1.0f, 5.0f);
			_pathType = "MyPath" + _path.ToString();	// mypath1 ~ mypath4
		} else {
			_pathType = "MyPath" + _enemyData[_idx].pathType;
		}
 
		_posArr = iTweenPath.GetPath(_pathType);
		// Arrival is judged against the current path's last point.
		_lastPos = _posArr[_posArr.Length - 1];
 
		iTween.MoveTo(gameObject, iTween.Hash("path", _posArr, "time", _enemySpeed));
	}
	
	// Update is called once per frame
	void Update () {
		_distance = transform.position - _lastPos;
		
		// 0.25 is the squared distance, so "near the end" means within 0.5 units.
		if (_distance.sqrMagnitude < 0.25f) {
			_path = (int)Random.Range(1.0f, 5.0f);
			_pathType = "MyPath" + _path.ToString();	// mypath1 ~ mypath4
			_posArr = iTweenPath.GetPath(_pathType);
			_lastPos = _posArr[_posArr.Length - 1];
			// y = 50 places the enemy before the new path starts; MoveTo then carries it onto the
			// path.
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, 50.0f, gameObject.transform.position.z);
			iTween.MoveTo(gameObject, iTween.Hash("path", _posArr, "time", _enemySpeed));
		}
	}

	private void OnCheckSound()
	{
	}

	private IEnumerator OnAudioSound()
	{
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
	}

}
