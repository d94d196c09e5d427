/*
 * When a Player-tagged object enters this trigger, the plant is destroyed and gives 10 fullness
 * through GameManager, along with an eating sound.
 */
using System;
using UnityEngine;

public class Plant: MonoBehaviour
{
	private int mealSmallSpore = 10;
	public Plant()
	{
	}
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			UnityEngine.Object.Destroy(base.gameObject);
			Debug.Log("Eat Small Spore");
			GameManager.Instance.fullness += this.mealSmallSpore;
			SoundManager.Instance.soundManager.PlayOneShot(SoundManager.Instance.playerEat, 1f);
		}
	}
}
