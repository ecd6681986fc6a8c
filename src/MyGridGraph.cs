using UnityEngine;
using Pathfinding;

/// <summary>
/// The ladder level's grid: ground cells are not walkable, an empty cell with nothing below to stand
/// on is a fall lane, and only the moves a character can make stay joined.
/// </summary>
public class MyGridGraph : GridGraph
{
	public class MyGridNode
	{
		public bool walkable;
		public bool isFallLane;
	}

	public MyGridNode[] myGridNodes;

	public override void Scan()
	{
		base.Scan();
		myGridNodes = new MyGridNode[nodes.Length];
		for (int i = 0; i < nodes.Length; i++)
		{
			Vector3 p = (Vector3)nodes[i].position;
			MyGridNode n = new MyGridNode();
			n.walkable = !Physics.CheckSphere(p, 0.1f, xa.groundMask);
			n.isFallLane = n.walkable && !Physics.CheckSphere(p, 0.1f, xa.ladderMask | xa.ropeMask)
				&& !Physics.CheckSphere(p + Vector3.down, 0.1f, xa.groundMask | xa.ladderMask);
			nodes[i].walkable = n.walkable;
			myGridNodes[i] = n;
		}
		// up only from a ladder; down whenever the cell below is free; no sideways move out of a fall lane
		for (int i = 0; i < nodes.Length; i++)
		{
			Node from = nodes[i];
			bool ladder = Physics.CheckSphere((Vector3)from.position, 0.1f, xa.ladderMask);
			bool fallLane = myGridNodes[i].isFallLane;
			from.connections.RemoveAll(to => !from.walkable || !to.walkable
				|| (to.position.y > from.position.y ? !ladder : to.position.y == from.position.y && fallLane));
		}
	}
}
