using UnityEngine;

/// <summary>
/// The character that the enemies chase: the arrow keys move it, and it picks up what it touches.
/// </summary>
public class Player : Character
{
	void Update () {
		isLeft = Input.GetKey(KeyCode.LeftArrow);
		isRight = Input.GetKey(KeyCode.RightArrow);
		isUp = Input.GetKey(KeyCode.UpArrow);
		isDown = Input.GetKey(KeyCode.DownArrow);
		UpdateMovement();
	}

	void OnTriggerEnter (Collider other) {
		Pickup pickup = other.GetComponent<Pickup>();
		if (pickup != null && other.tag == "Pickup")
			pickup.PickMeUp();
	}
}
