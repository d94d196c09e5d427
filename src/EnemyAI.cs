/*
 * Steers a NavMeshAgent that wanders between random points from the scene's NavSystem and chases
 * the Player-tagged object once it is within followDistance. Awake needs the agent, a NavSystem
 * and that player to exist, and Start then picks the first wander point. Between decisions the
 * agent keeps its last destination and speed.
 */
using System;
using UnityEngine;

public class EnemyAI: MonoBehaviour
{
	private NavMeshAgent agent;
	private NavSystem ns;
	private Vector3 targetPosition;
	private Vector3 followPosition;
	private Transform player;
	private Transform tform;
	private bool follow;
	public float normalSpeed;
	public float followSpeed;
	public float followDistance = 10f;
	private int AICounter;
	public EnemyAI()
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
		// The counter climbs from 0 to 50 over 50 frames and the decision runs on the 51st, so
		// reactions lag by up to 51 frames.
		if (this.AICounter < 50)
		{
			this.AICounter++;
		}
		else
		{
			this.AICounter = 0;
			if (Vector3.Distance(this.tform.position, this.player.position) <= this.followDistance)
			{
				this.followPosition = this.FollowVector();
				Debug.DrawLine(this.tform.position, this.followPosition, Color.red);
				this.agent.SetDestination(this.followPosition);
				if (!this.follow)
				{
					this.targetPosition = this.ns.GetRandomPoint();
				}
				this.follow = true;
				this.agent.speed = this.followSpeed;
			}
			else
			{
				Debug.DrawLine(this.tform.position, this.targetPosition, Color.green);
				// A point counts as reached within twice the stopping distance plus one unit, so a
				// stoppingDistance of 0.5 gives 2 units.
				if (Vector3.Distance(this.targetPosition, this.tform.position) <= this.agent.stoppingDistance + this.agent.stoppingDistance + 1f)
				{
					this.targetPosition = this.ns.GetRandomPoint();
				}
				this.agent.SetDestination(this.targetPosition);
				this.follow = false;
				this.agent.speed = this.normalSpeed;
			}
		}
	}
	private Vector3 FollowVector()
	{
		return this.player.position;
	}
}
