// Stand-in for the ad service: shows no ad, and logs one line for each interstitial asked for.
using UnityEngine;

public class AdsManager: MonoBehaviour
{
	public static AdsManager Instance;
	private void Awake()
	{
		AdsManager.Instance = this;
	}
	public void ShowInterstitial()
	{
		Debug.Log("Interstitial asked (stand-in: no ad shown)");
	}
}
