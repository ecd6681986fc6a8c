using UnityEngine;

public class LoadMenu : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Any tap or left click returns to the scene named "menu".
		if (Input.GetMouseButtonDown (0))
		{
			Application.LoadLevel ( "menu");
		}
	}
}
