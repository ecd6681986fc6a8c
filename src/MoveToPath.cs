using UnityEngine;

public class MoveToPath : MonoBehaviour {

	int _idx;

	// Use this for initialization
	void Start () {
		_idx = SceneConfig.OnFindIdx (this.gameObject.name);

		// Uses the path named "MyPath" plus the index, e.g. index 2 gives "MyPath2"; the whole
		// path takes 15 seconds.
		Vector3[] path = iTweenPath.GetPath ("MyPath" + _idx);
		iTween.MoveTo (gameObject, iTween.Hash ("path", path, "time", 15.0f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
