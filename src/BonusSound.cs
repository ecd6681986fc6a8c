using UnityEngine;

public class BonusSound : MonoBehaviour {

    void Start() {
        if (OptionControl.SoundOn) {
            base.audio.Play();
        }
    }

    void Update() {

    }
}
