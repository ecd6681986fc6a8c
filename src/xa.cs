using UnityEngine;

public class xa
{
	public static bool IsGroundBetween(Vector3 a, Vector3 b)
	{
		return false;
	}
}
