using UnityEngine;

public class ResulPanelMovement : MonoBehaviour {
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
