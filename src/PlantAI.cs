/*
 * Wanders a NavMeshAgent between random NavSystem points at normalSpeed, picking a new point once
 * it is within twice the stopping distance plus one unit of the current one. It never reacts to
 * the player, though Awake still needs a Player-tagged object, a NavSystem and the agent to exist.
 */
using System;
using UnityEngine;

public class PlantAI: MonoBehaviour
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
	public PlantAI()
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
