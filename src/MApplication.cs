using UnityEngine;

/// <summary>
/// Per-scene singleton set in Awake: the screen-space rectangle the UI aligns to, and the factor
/// that scales padding.
/// </summary>
public class MApplication: MonoBehaviour
{
	public static MApplication instance;
	public Rect viewArea;
	public float scaleFactor = 1f;
	public MApplication()
	{
	}
	private void Awake()
	{
		MApplication.instance = this;
	}
}
