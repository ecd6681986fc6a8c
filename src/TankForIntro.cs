/*
 * On the menu, turns the tank about z to face the pointer whenever MenuControl reports a press
 * that did not hit an option button. The angle comes from ScoringCalc.GetAngle. The method also
 * draws debug lines every frame.
 */
using UnityEngine;

public class TankForIntro : MonoBehaviour {
	float _angle;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (MenuControl.MouseClicked && !MenuControl.ClickedUI) {
			Vector3 targetPos = MenuControl.MousePos - gameObject.transform.position;

			_angle = ScoringCalc.GetAngle(targetPos);
			Quaternion newRotation = Quaternion.AngleAxis(_angle, new Vector3(0, 0, 1));
			transform.rotation = newRotation;
		}
		
		// _angle keeps the last rotation angle between presses, and these lines show only in the
		// editor's debug view.
		Vector3 forward = transform.position * _angle; 
		Debug.DrawLine(transform.position, forward, Color.green);

		Debug.DrawLine(transform.position, MenuControl.MousePos, Color.blue);
	}
	private void OnGUI()
	{
	}
}
