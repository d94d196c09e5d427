/*
 * When an object tagged Player enters this trigger, deals 25 damage through GameManager and plays
 * a hit sound.
 */
using UnityEngine;

public class BigSpore: MonoBehaviour
{
	public BigSpore()
	{
	}
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			GameManager.Instance.Damage(25f);
			Debug.Log("HIT PLAYER");
			SoundManager.Instance.soundManager.PlayOneShot(SoundManager.Instance.enemyBeat, 1f);
		}
	}
}
