/*
 * Registers a pointer listener with the scene's UIManager. Any tap loads the "menu" scene, and
 * every other pointer event is ignored.
 */
using UnityEngine;

public class IntroControl : MonoBehaviour {

	public GameObject camera1 = null;
	public GameObject camera2 = null;
		
	public void MyDelegate(POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Debug.Log("touch!!");
			Application.LoadLevel("menu");
		}
	}

	// Use this for initialization
	void Start () {
        // Needs a scene object named "UIManager" that carries a UIManager component.
        GameObject goUIManager = GameObject.Find("UIManager");
        UIManager uiManager = goUIManager.GetComponent<UIManager>();
        uiManager.AddMouseTouchPtrListener(MyDelegate);		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
