/*
 * Moves the player each physics step from cross-platform input: stick length sets forward speed
 * and stick direction sets facing. Speed is scaled by the static timeMultiply, and the position is
 * held within ±200 on x and z.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerMovement: MonoBehaviour
{
	public float speed = 10f;
	private Vector3 movement;
	private Animator anim;
	private Rigidbody playerRb;
	private LayerMask floorMask;
	private float camRayLength = 100f;
	public static float timeMultiply = 1f;
	private double timeNow;
	public PlayerMovement()
	{
	}
	private void Awake()
	{
		this.playerRb = base.GetComponent<Rigidbody>();
		this.anim = base.GetComponent<Animator>();
	}
	private void FixedUpdate()
	{
		float h = CrossPlatformInputManager.GetAxis("Horizontal");
		float v = CrossPlatformInputManager.GetAxis("Vertical");
		// Move runs before Turning, so each step travels along the heading set in the previous
		// step.
		this.Move(h, v);
		this.Turning(h, v);
	}
	private void Move(float h, float v)
	{
		this.movement.Set(h, 0f, v);
		// A full diagonal stick has a magnitude of about 1.41, so it moves faster than a full
		// straight one.
		base.transform.Translate(Vector3.forward * this.movement.magnitude * this.speed * Time.deltaTime * PlayerMovement.timeMultiply);
		Vector3 position = base.transform.position;
		position.x = Mathf.Clamp(position.x, -200f, 200f);
		position.z = Mathf.Clamp(position.z, -200f, 200f);
		base.transform.position = position;
	}
	private void Turning(float h, float v)
	{
		// Zero input is skipped so the last heading is kept, because Atan2(0, 0) would snap the
		// heading to 0°.
		if (h != 0f || v != 0f)
		{
			Vector3 eulerAngles = base.transform.eulerAngles;
			// Atan2(h, v) measures from +z toward +x, matching Unity yaw; Rad2Deg converts
			// radians to degrees, so h=1, v=0 gives 90°.
			eulerAngles.y = Mathf.Atan2(h, v) * Mathf.Rad2Deg;
			base.transform.eulerAngles = eulerAngles;
		}
	}
}
