using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;

/** AI for following a target. */
[RequireComponent(typeof(Seeker))]
public class Enemy : Character
{
	public ENEMY_AI enemyAI = ENEMY_AI.LODE_RUNNER_CLONE;
	public Player player;
	public Transform playerTr;
	
	public Transform target; //! Target to move towards

	/** How often to recalculate the path.
	 * This is the rate of recalculation when close to the destination
	 * and when the target is moving, when the target is not moving
	 * the path will not be recalculated at all.
	 */
	public float repathRate = 0.1f;
	
	protected Seeker seeker;

	protected Transform tr;

	protected int pathIndex; // index within the path

	public float pickNextWaypointDistance = 1; //! The max distance from the AI to a waypoint for it to continue to the next waypoint

	protected Vector3[] path;

	/// <summary>
	/// The large negative start makes the first computed wait negative, so the first retry comes
	/// without delay.
	/// </summary>
	protected float lastPathSearch = -9999;
	
	public override void Start()
	{
		base.Start();
		
		seeker = GetComponent<Seeker>();
		
		tr = transform;

		Repath();
	}

	public void OnPathComplete(Path p)
	{
		// The next search is scheduled before the error check, so path searches keep going even
		// after a failed one.
		StartCoroutine(WaitToRepath());
		if (p.error)
			return;
		path = p.vectorPath;
		
		// find the path segment nearest to the enemy
		float best = Mathf.Infinity;
		int k = 0;
		pathIndex = 0;
		for (int i = 0; i < path.Length - 1; i++)
		{
			float d = Pathfinding.Mathfx.DistancePointSegmentStrict(path[i], path[i+1], tr.position);
			if (d < best)
			{
				k = 0;
				best = d;
				// Points at the far end of the segment nearest the enemy. A path with fewer than
				// two points is followed from its first point.
				pathIndex = i + 1;
			}
			else if (k > 6)
				break;
		}
	}

	public IEnumerator WaitToRepath()
	{
		// Waits only for the rest of the interval. With repathRate 0.1 and a search 0.03 s ago, it
		// waits 0.07 s.
		float timeLeft = repathRate - (Time.time - lastPathSearch);
		yield return new WaitForSeconds(timeLeft);
		Repath();
	}

	public void Stop()
	{
		// Update skips path following while pathIndex is -1, until a new path resets it.
		pathIndex = -1;
	}

	public virtual void Repath()
	{
		lastPathSearch = Time.time;

		if (seeker == null || target == null)
		{
			StartCoroutine(WaitToRepath());
			return;
		}

		if (enemyAI == ENEMY_AI.ASTAR_TO_PLAYER)
			target.position = playerTr.position;
		
		else if (enemyAI == ENEMY_AI.LODE_RUNNER_CLONE)
		{
			
			bool isFindTarget = false;
			// Graph 0 must be a MyGridGraph, because the as-cast yields null otherwise.
			MyGridGraph gg = AstarPath.active.graphs[0] as MyGridGraph;
			
			//Searching for the row where the player is
			int playerNodeRow = PlayerNodeRow();
			
			//If it isn't in the same row as the player, search for the closest node (in a range of a row) to the player
			if (Mathf.Abs(tr.position.y - playerTr.position.y) > 0.1f)
			{
				float minDist = Mathf.Infinity;
				
				// Scans only the player's row. myGridNodes and nodes are indexed in parallel.
				for (int i = playerNodeRow * gg.width; i < (playerNodeRow + 1) * gg.width; i++)
				{
					if (gg.myGridNodes[i].walkable && gg.myGridNodes[i].isFallLane == false)
					{
						Vector3 myTarget = (Vector3)gg.nodes[i].position;
						float dist = Vector3.Distance(tr.position, myTarget);
						if (dist < minDist)
						{
							minDist = dist;
							isFindTarget = true;
							target.position = myTarget;
						}
					}
				}
			}
			if (isFindTarget == false)
				target.position = playerTr.position;
			
		}
		
		seeker.StartPath(tr.position, target.position, OnPathComplete);
	}
	
	private int PlayerNodeRow()
	{
		GridGraph gg = AstarPath.active.graphs[0] as GridGraph;
		return Mathf.RoundToInt(playerTr.position.y - gg.nodes[0].position.y / 100f);
	}

	public virtual void ReachedEndOfPath()
	{
		
	}

	/* "Main" update function for AI */
	public void Update()
	{
		bool move = true;
		if (enemyAI == ENEMY_AI.LODE_RUNNER_CLONE)
		{
			//if the enemy is on a ladder and on the same row as the player
			if (onRope == false && onLadder == true && Mathf.Abs(tr.position.y - playerTr.position.y) < 0.1f)
			{
				//check if there is a free space between them
				if (xa.IsGroundBetween(tr.position, playerTr.position) == false)
				{
					isUp = false;
					isDown = false;
					isLeft = false;
					isRight = false;
					//Move enemy to the direction of the player.
					if (tr.position.x - playerTr.position.x > 0)
						isLeft = true;
					// isRight is also set when both x values are equal.
					isRight = !isLeft;
					move = false;
				}
			}
			else if (onRope == true)
			{
				if (tr.position.y - playerTr.position.y >= 1)
				{
					isDown = true;
					move = false;
				}
			}
		}
		if (move && path != null && pathIndex < path.Length && pathIndex >= 0)
		{
			//Get the current waypoint
			Vector3 dir = path[pathIndex];
			// Copying z makes the distance checks use only x and y.
			dir.z = tr.position.z;
				
				//Increment the waypoint to the next waypoint if the enemy is close enough
			while ((dir - tr.position).sqrMagnitude < pickNextWaypointDistance*pickNextWaypointDistance)
			{				
				pathIndex++;
				if (pathIndex >= path.Length)
				{
					// With pickNextWaypointDistance 1, the end counts as reached only within 0.2
					// units of the last waypoint.
					if ((dir - tr.position).sqrMagnitude < pickNextWaypointDistance * 0.2*(pickNextWaypointDistance * 0.2))
					{
						ReachedEndOfPath();
						break;
					}
					else
					{
						// Holds on the last waypoint until the enemy gets close enough.
						pathIndex--;
						break;
					}
				}
				dir = path[pathIndex];
				dir.z = tr.position.z;
			}
		
			//Direction to the next waypoint
			dir = dir - tr.position;

			isUp = false;
			isDown = false;
			isLeft = false;
			isRight = false;

			//net direction to the player
			if (dir.magnitude > 0) 
			{
				// On a rope, a drop of less than 0.1 does not set isDown.
				if (onRope)
					isDown = dir.y <= -0.1f;
				else
					isDown = dir.y < -0.0f;
				
				isUp = dir.y > 0;
				isLeft = dir.x < -0.0f;
				isRight = dir.x > 0;
			}
		}
		
		// Runs even when move is false, so the ladder and rope flags set above still take effect.
		UpdateMovement();
	}
}
