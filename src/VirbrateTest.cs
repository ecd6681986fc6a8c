using UnityEngine;

public class VirbrateTest : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnGUI() {
        // GUI.Button returns true only on the click event, so each press vibrates once.
        if( GUI.Button( new Rect( 0, 10, 100, 32 ), "Vibrate" )) {
            iPhoneUtils.Vibrate();
        }
    }
}
