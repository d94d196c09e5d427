/*
 * Keeps one of three assigned camera objects active, the first from Awake on, and switches to
 * another when the 1, 2 or 3 key goes down.
 */
using UnityEngine;

public class ChangeCamera: MonoBehaviour
{
	public GameObject cameraOne;
	public GameObject cameraTwo;
	public GameObject cameraThree;
	public ChangeCamera()
	{
	}
	private void Awake()
	{
		this.cameraOne.SetActive(true);
		this.cameraTwo.SetActive(false);
		this.cameraThree.SetActive(false);
	}
	/// <summary>
	/// The keys are checked in order, so if several go down in one frame the highest number wins.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			this.cameraOne.SetActive(true);
			this.cameraTwo.SetActive(false);
			this.cameraThree.SetActive(false);
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			this.cameraOne.SetActive(false);
			this.cameraTwo.SetActive(true);
			this.cameraThree.SetActive(false);
		}
		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			this.cameraOne.SetActive(false);
			this.cameraTwo.SetActive(false);
			this.cameraThree.SetActive(true);
		}
	}
}
