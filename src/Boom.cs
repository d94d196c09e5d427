/*
 * Logs a fixed line each time Bang is called, and holds no state.
 */
using UnityEngine;

public class Boom: MonoBehaviour
{
	public Boom()
	{
	}
	private void Start()
	{
	}
	public void Bang()
	{
		Debug.Log("DETACH");
	}
}
