/*
 * While Time.timeScale is below 1, steps the assigned particle system forward by unscaled frame
 * time every frame.
 */
using UnityEngine;

public class UnscaledTimeParticles : MonoBehaviour {

    public ParticleSystem particleSystem;
    // Use this for initialization
    void Start () {
		
	}
	
    void Update()
    {
        if (Time.timeScale < 1)
        {
            this.particleSystem.Simulate(Time.unscaledDeltaTime, true, false);
        }
    }
}
