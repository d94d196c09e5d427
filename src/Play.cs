/*
 * Shows an interstitial on Start, and again when PlayGame loads Level1.
 */
using UnityEngine;

public class Play: MonoBehaviour
{
	public Play()
	{
	}
	public void PlayGame()
	{
		AdsManager.Instance.ShowInterstitial();
		Application.LoadLevel("Level1");
	}
	private void Start()
	{
		AdsManager.Instance.ShowInterstitial();
	}
	private void Update()
	{
	}
}
