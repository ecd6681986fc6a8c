/*
 * Moves its object along the "AttackPath" iTween path over 15 seconds and then destroys it. Every
 * frame, its AudioSource is enabled only while OptionControl.SoundOn is set.
 */
using UnityEngine;

public class AttackToPath : MonoBehaviour {

    void Start() {

        audioCheck();

        iTween.MoveTo(gameObject, iTween.Hash(
            "path", iTweenPath.GetPath("AttackPath"), 
            "time", 15.0f, 
            "onComplete", "OnMoveComplete" ) );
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
    
    /// <summary>
    /// iTween calls this by name through the onComplete key set in Start, once the path ends.
    /// </summary>
    void OnMoveComplete() {
        Debug.Log("[AttackToPath] OnMoveComplete");
        Destroy(this.gameObject);
    }
}
