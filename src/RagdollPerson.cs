/*
 * Switches each active Rigidbody on this object and its children between kinematic with collisions
 * off and simulated with collisions on, starting kinematic from Start. wasHit records which of the
 * two states was set last.
 */
using UnityEngine;

public class RagdollPerson: MonoBehaviour
{
	private bool wasHit;
	public RagdollPerson()
	{
	}
	private void Start()
	{
		this.DiactivateRagdoll();
	}
	private void Update()
	{
	}
	public void DestroyCars()
	{
	}
	public void ActivateRagdoll()
	{
		foreach (Rigidbody rigidbody in base.GetComponentsInChildren<Rigidbody>())
		{
			rigidbody.isKinematic = false;
			rigidbody.detectCollisions = true;
		}
		this.wasHit = true;
	}
	public void DiactivateRagdoll()
	{
		foreach (Rigidbody rigidbody in base.GetComponentsInChildren<Rigidbody>())
		{
			rigidbody.isKinematic = true;
			rigidbody.detectCollisions = false;
		}
		this.wasHit = false;
	}
}
