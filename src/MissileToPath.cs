/*
 * Flies its object along the "MissilePath" iTween path for 4 seconds, keeping its AudioSource
 * enabled only while OptionControl.SoundOn is set. When the path ends it spawns a "MissileExplore"
 * effect that lasts one second, then destroys itself.
 */
using UnityEngine;

public class MissileToPath : MonoBehaviour {
    
    private 	Vector3[] 	_pos;

    void Awake() {

        // Running the check in Awake applies the sound setting before the first Start or frame.
        audioCheck();
        
    }

    void Start() {

        _pos = iTweenPath.GetPath("MissilePath");

        iTween.MoveTo(gameObject, 
                      iTween.Hash(
                          "path", iTweenPath.GetPath("MissilePath"), 
                          "time", 4.0f, 
                          "onComplete", "OnMoveComplete"));

    }

    void Update() {

        audioCheck();

    }

    void audioCheck() {

        if (OptionControl.SoundOn) {
            this.audio.enabled = true;
        } else {
            this.audio.enabled = false;
        }
    }
    
    void OnMoveComplete() {
        
        // The effect prefab is loaded from Resources on each completion.
        GameObject go = Instantiate( Resources.Load( "Game/AirAttack/explore" )) as GameObject;
        go.name = "MissileExplore";
        Destroy(go, 1f);

        Destroy(this.gameObject);
    }
}
