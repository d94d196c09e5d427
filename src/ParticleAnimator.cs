/*
 * Advances the attached ParticleSystem by real elapsed seconds each frame, so it keeps moving even
 * when Time.timeScale is 0, as on GameManager's pause and death screens.
 */
using UnityEngine;

public class ParticleAnimator: MonoBehaviour
{
	private double lastTime;
	private ParticleSystem particle;
	public ParticleAnimator()
	{
	}
	private void Awake()
	{
		this.particle = base.GetComponent<ParticleSystem>();
	}
	private void Start()
	{
		this.lastTime = Time.realtimeSinceStartup;
	}
	private void Update()
	{
		float secondsToSkip = Time.realtimeSinceStartup - (float)this.lastTime;
		this.particle.Simulate(secondsToSkip, true, false);
		this.lastTime = Time.realtimeSinceStartup;
	}
}
