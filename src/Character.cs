using UnityEngine;

/// <summary>
/// A walker on the ladder level; the flags say where it wants to go and UpdateMovement moves it.
/// It stands on whole rows and climbs on whole columns: a move along one axis first lines it up on
/// the other.
/// </summary>
public class Character : MonoBehaviour
{
	public float speed = 4f;
	public bool onLadder;
	public bool onRope;
	public bool isUp;
	public bool isDown;
	public bool isLeft;
	public bool isRight;

	Transform _tr;

	public virtual void Start()
	{
		_tr = transform;
	}

	public void UpdateMovement()
	{
		Vector3 p = _tr.position;
		float step = speed * Time.deltaTime;
		float cx = Mathf.Round(p.x), cy = Mathf.Round(p.y);
		bool onRow = Mathf.Abs(p.y - cy) < 0.001f;
		// the row it stands on or climbs just above
		float row = onRow ? cy : Mathf.FloorToInt(p.y);
		onLadder = Tile(cx, row, xa.ladderMask);
		onRope = onRow && Tile(cx, cy, xa.ropeMask);
		bool standing = onRow && Tile(cx, cy - 1, xa.groundMask | xa.ladderMask);
		bool up = isUp && onLadder && !Tile(cx, row + 1, xa.groundMask);
		bool down = isDown && !(onRow && Tile(cx, cy - 1, xa.groundMask));

		if (!onLadder && !onRope && !standing)
		{
			// falls straight down, and lands on the first row that holds it
			p.x = cx;
			p.y -= step;
			float land = -Mathf.FloorToInt(-p.y);
			if (land < _tr.position.y && (Tile(cx, land - 1, xa.groundMask | xa.ladderMask) || Tile(cx, land, xa.ropeMask)))
				p.y = land;
		}
		else if (up || down)
		{
			// climbs, or lets go of a rope, once lined up on the column; it stops at each row
			if (p.x != cx)
				p.x += Mathf.Clamp(cx - p.x, -step, step);
			else if (up)
				p.y = Mathf.Min(p.y + step, row + 1);
			else
				p.y = Mathf.Max(p.y - step, -Mathf.FloorToInt(-p.y) - 1);
		}
		else if (isLeft || isRight)
		{
			// walks once lined up on the row, up to the ground beside it
			float dir = isLeft ? -1 : 1;
			if (!onRow)
				p.y += Mathf.Clamp(cy - p.y, -step, step);
			else
			{
				p.x += dir * step;
				if (Tile(cx + dir, cy, xa.groundMask) && (p.x - cx) * dir > 0)
					p.x = cx;
			}
		}
		_tr.position = p;
	}

	static bool Tile(float x, float y, int mask)
	{
		return Physics.CheckSphere(new Vector3(x, y, 0), 0.1f, mask);
	}
}
