/*
 * Plays its AudioSource once at start, only when OptionControl.SoundOn is set.
 */
using UnityEngine;

public class BonusSound : MonoBehaviour {

    void Start() {
        if (OptionControl.SoundOn) {
            audio.Play();
        }
    }

    void Update() {

    }
}
