/*
 * Moves a NavMeshAgent between random NavSystem points at normalSpeed and, while the Player-tagged
 * object is within escapeDistance, flees from it at esacpeSpeed. Unlike EnemyAI, it re-decides
 * every frame. Awake needs the agent, a NavSystem and that player to exist.
 */
using System;
using UnityEngine;

public class NavAI: MonoBehaviour
{
	private NavMeshAgent agent;
	private NavSystem ns;
	private Vector3 targetPosition;
	private Vector3 escapePosition;
	private Transform player;
	private Transform tform;
	private bool escape;
	public float normalSpeed;
	public float esacpeSpeed;
	public float escapeDistance = 5f;
	public NavAI()
	{
	}
	private void Awake()
	{
		this.agent = (NavMeshAgent)base.GetComponent("NavMeshAgent");
		this.ns = UnityEngine.Object.FindObjectOfType<NavSystem>();
		this.player = GameObject.FindGameObjectWithTag("Player").transform;
		this.tform = base.transform;
	}
	private void Start()
	{
		this.targetPosition = this.ns.GetRandomPoint();
	}
	private void Update()
	{
		if (Vector3.Distance(this.tform.position, this.player.position) <= this.escapeDistance)
		{
			this.escapePosition = this.EscapeVector();
			Debug.DrawLine(this.tform.position, this.escapePosition, Color.red);
			this.agent.SetDestination(this.escapePosition);
			// Fleeing discards the old wander point, so wandering resumes toward a new point once
			// the agent is clear.
			if (!this.escape)
			{
				this.targetPosition = this.ns.GetRandomPoint();
			}
			this.escape = true;
			this.agent.speed = this.esacpeSpeed;
		}
		else
		{
			Debug.DrawLine(this.tform.position, this.targetPosition, Color.green);
			if (Vector3.Distance(this.targetPosition, this.tform.position) <= this.agent.stoppingDistance + this.agent.stoppingDistance + 1f)
			{
				this.targetPosition = this.ns.GetRandomPoint();
			}
			this.agent.SetDestination(this.targetPosition);
			this.escape = false;
			this.agent.speed = this.normalSpeed;
		}
	}
	private Vector3 EscapeVector()
	{
		// This equals t + 2(t - p), a point twice as far away on the far side of this object from
		// the player; a player at x 0 and this object at x 2 gives x 6.
		return this.player.position - (this.player.position - this.tform.position) * 3f;
	}
}
