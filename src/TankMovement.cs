using UnityEngine;

/// <summary>
/// Turns the player tank toward each tap, but only when the tap is not on UI.
/// </summary>
public class TankMovement : MonoBehaviour {

	int _idx;
	float _angle;
	
	// Use this for initialization
	void Start () {
		_idx = SceneConfig.OnFindIdx(gameObject.name);
		// freezeRotation stops physics from spinning the tank; only this script sets its rotation.
		if (rigidbody) 
		{
			// we don't want to rotate our character
			rigidbody.freezeRotation = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (ButtonEventManager.MouseClicked && !ButtonEventManager.ClickedUI) {
			Vector3 targetPos = SceneConfig.mousePos - gameObject.transform.position;

			_angle = ScoringCalc.GetAngle(targetPos);
			Quaternion newRotation = Quaternion.AngleAxis(_angle, new Vector3(0, 0, 1));
			transform.rotation = newRotation;
		}
	}

   private void OnGUI()
   {
   }	
	
}
