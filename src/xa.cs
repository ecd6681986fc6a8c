using UnityEngine;

/// <summary>
/// The ladder level's tile layers and their masks. Tiles are one world unit, centred on whole x and y.
/// </summary>
public class xa
{
	public const int groundLayer = 8;
	public const int ladderLayer = 9;
	public const int ropeLayer = 10;

	public const int groundMask = 1 << groundLayer;
	public const int ladderMask = 1 << ladderLayer;
	public const int ropeMask = 1 << ropeLayer;

	public static bool IsGroundBetween(Vector3 a, Vector3 b)
	{
		return Physics.Linecast(a, b, groundMask);
	}
}
