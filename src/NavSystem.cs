/*
 * Returns a random point within the set x and z ranges, at this object's own height, as a target
 * for the wandering agents.
 */
using System;
using UnityEngine;

public class NavSystem: MonoBehaviour
{
	public float xSizeMin;
	public float xSizeMax;
	public float zSizeMin;
	public float zSizeMax;
	public NavSystem()
	{
	}
	public Vector3 GetRandomPoint()
	{
		return new Vector3
		{
			x = UnityEngine.Random.Range(this.xSizeMin, this.xSizeMax),
			z = UnityEngine.Random.Range(this.zSizeMin, this.zSizeMax),
			y = base.transform.position.y
		};
	}
}
