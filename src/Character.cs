using UnityEngine;

/// <summary>
/// A walker on the ladder level; the flags say where it wants to go and UpdateMovement moves it.
/// </summary>
public class Character : MonoBehaviour
{
	public bool onLadder;
	public bool onRope;
	public bool isUp;
	public bool isDown;
	public bool isLeft;
	public bool isRight;

	public virtual void Start()
	{
	}

	public void UpdateMovement()
	{
	}
}
