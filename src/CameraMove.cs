using UnityEngine;

public class CameraMove : MonoBehaviour {

    private float _lastTime;
    private float _delayTime;

	// Use this for initialization
	void Start () {
        _lastTime = Time.time;
        _delayTime = 3f;        
	}

    // Update is called once per frame
    void Update()
    {
        // Camera disables itself once three seconds of scaled time have passed since Start.
        if (Time.time > _lastTime + _delayTime)
        {
            gameObject.camera.active = false;
        }
    }
}
