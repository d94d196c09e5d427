using UnityEngine;

/// <summary>
/// Base of the UI sprites: x and y are the object's world position, width and height its size in
/// world units.
/// </summary>
public class MSprite: MonoBehaviour
{
	public float width;
	public float height;
	public MSprite()
	{
	}
	public float x
	{
		get
		{
			return base.transform.position.x;
		}
		set
		{
			Vector3 position = base.transform.position;
			position.x = value;
			base.transform.position = position;
		}
	}
	public float y
	{
		get
		{
			return base.transform.position.y;
		}
		set
		{
			Vector3 position = base.transform.position;
			position.y = value;
			base.transform.position = position;
		}
	}
}
