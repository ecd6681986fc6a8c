/*
 * Freezes game time when the application is paused and shows a resume button. Awake starts with
 * the button hidden and disabled; click sets normal speed again and hides the button.
 */
using UnityEngine;

public class ApplicationControl : MonoBehaviour {
    public UIButton resumeBtn;
	// Use this for initialization
	void Awake () {
        resumeBtn.Hide(true);
        resumeBtn.controlIsEnabled = false;
	}
	
	void OnApplicationPause (bool pause) {
        if(pause){
            Debug.Log("Application pause true");
	        Time.timeScale = 0;
            resumeBtn.Hide(false);
            resumeBtn.controlIsEnabled = true;
        }
        if(!pause){
            Debug.Log("Application pause false");
        }
	}

    void OnApplicationQuit() {
        Application.Quit();
    }

    private void click()
    {
        Time.timeScale = 1f;
        resumeBtn.Hide(true);
        Debug.Log("click btn");
    }
}
