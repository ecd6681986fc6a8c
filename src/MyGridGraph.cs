using Pathfinding;

public class MyGridGraph : GridGraph
{
	public class MyGridNode
	{
		public bool walkable;
		public bool isFallLane;
	}

	public MyGridNode[] myGridNodes;
}
