/*
 * Places a sprite against an edge, a corner or the centre of MApplication's view area by
 * converting a screen point to world space through the main camera. Start applies the current
 * alignment and padding before OnInit, and setAligment reapplies them at once. Padding is
 * multiplied by MApplication's scaleFactor. Half the sprite's width or height is then added or
 * subtracted so that its edge, not its centre, sits on the anchor. NONE matches no case, so the
 * position is left alone.
 */
using UnityEngine;

public class MUIComponent: MSprite
{
	/// <summary>
	/// Single-edge values set one axis only and keep the other coordinate as it was; the _CENTER
	/// values centre along the edge, and the corner values set both axes.
	/// </summary>
	public enum AligmentType
	{
		LEFT,
		RIGHT,
		BOTTOM,
		TOP,
		LEFT_CENTER,
		RIGHT_CENTER,
		BOTTOM_CENTER,
		TOP_CENTER,
		BOTTOM_LEFT,
		BOTTOM_RIGHT,
		TOP_LEFT,
		TOP_RIGHT,
		CENTER,
		NONE
	}
	/// <summary>
	/// A screen-space offset applied before scaling. It is always added, so positive values move
	/// right and up from any anchor, and RIGHT or TOP need negative padding to move inward.
	/// </summary>
	public Vector2 aligmentPadding;
	public MUIComponent.AligmentType aligment = MUIComponent.AligmentType.NONE;
	public MUIComponent()
	{
	}
	private void Start()
	{
		// OnResize runs first, so a subclass's OnInit already sees the aligned position.
		this.OnResize();
		this.OnInit();
	}
	protected virtual void OnInit()
	{
	}
	public void setAligment(MUIComponent.AligmentType type, Vector2 padding)
	{
		this.aligment = type;
		this.aligmentPadding = padding;
		this.OnResize();
	}
	/// <summary>
	/// Padding is reset to zero rather than kept from an earlier call.
	/// </summary>
	public void setAligment(MUIComponent.AligmentType type)
	{
		this.aligment = type;
		this.aligmentPadding = default(Vector2);
		this.OnResize();
	}
	/// <summary>
	/// The screen points have a z of 0, which with a perspective camera maps every point to the
	/// camera's position, so distinct anchors come only from an orthographic camera.
	/// </summary>
	public virtual void OnResize()
	{
		switch (this.aligment)
		{
		case MUIComponent.AligmentType.LEFT:
		{
			// The screen y of 0 does not matter because only anchor.x is read.
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x + this.aligmentPadding.x * MApplication.instance.scaleFactor, 0f));
			// Adding half the width moves the centre inward so the left edge lands on the anchor;
			// an anchor x of -5 with width 2 gives x -4.
			this.x = anchor.x + this.width * 0.5f;
			break;
		}
		case MUIComponent.AligmentType.RIGHT:
		{
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.xMax + this.aligmentPadding.x * MApplication.instance.scaleFactor, 0f));
			// Mirrors LEFT: an anchor x of 5 with width 2 gives x 4, which puts the right edge on
			// the anchor.
			this.x = anchor.x - this.width * 0.5f;
			break;
		}
		case MUIComponent.AligmentType.BOTTOM:
		{
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(0f, MApplication.instance.viewArea.y + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.y = anchor.y + this.height * 0.5f;
			break;
		}
		case MUIComponent.AligmentType.TOP:
		{
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(0f, MApplication.instance.viewArea.yMax + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.y = anchor.y - this.height * 0.5f;
			break;
		}
		case MUIComponent.AligmentType.CENTER:
		{
			// The midpoint is x + width/2 and y + height/2, so an area at (0, 0) sized 800 by 600
			// with no padding samples screen point (400, 300).
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x + MApplication.instance.viewArea.width * 0.5f + this.aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + MApplication.instance.viewArea.height * 0.5f + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.x = anchor.x;
			this.y = anchor.y;
			break;
		}
		case MUIComponent.AligmentType.LEFT_CENTER:
		{
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x + this.aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + MApplication.instance.viewArea.height * 0.5f + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.x = anchor.x + this.width * 0.5f;
			this.y = anchor.y;
			break;
		}
		case MUIComponent.AligmentType.RIGHT_CENTER:
		{
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.xMax + this.aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + MApplication.instance.viewArea.height * 0.5f + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.x = anchor.x - this.width * 0.5f;
			this.y = anchor.y;
			break;
		}
		case MUIComponent.AligmentType.TOP_CENTER:
		{
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x + MApplication.instance.viewArea.width * 0.5f + this.aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.yMax + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.x = anchor.x;
			this.y = anchor.y - this.height * 0.5f;
			break;
		}
		case MUIComponent.AligmentType.BOTTOM_CENTER:
		{
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x + MApplication.instance.viewArea.width * 0.5f + this.aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.x = anchor.x;
			this.y = anchor.y + this.height * 0.5f;
			break;
		}
		case MUIComponent.AligmentType.BOTTOM_LEFT:
		{
			// Corners shift both axes by half the sprite size so the whole sprite sits inside the
			// corner.
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x + this.aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.x = anchor.x + this.width * 0.5f;
			this.y = anchor.y + this.height * 0.5f;
			break;
		}
		case MUIComponent.AligmentType.BOTTOM_RIGHT:
		{
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.xMax + this.aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.x = anchor.x - this.width * 0.5f;
			this.y = anchor.y + this.height * 0.5f;
			break;
		}
		case MUIComponent.AligmentType.TOP_RIGHT:
		{
			// Padding of (-10, -10) with scaleFactor 2 samples 20 pixels left of and below the
			// top-right corner.
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.xMax + this.aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.yMax + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.x = anchor.x - this.width * 0.5f;
			this.y = anchor.y - this.height * 0.5f;
			break;
		}
		case MUIComponent.AligmentType.TOP_LEFT:
		{
			Vector3 anchor = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x + this.aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.yMax + this.aligmentPadding.y * MApplication.instance.scaleFactor));
			this.x = anchor.x + this.width * 0.5f;
			this.y = anchor.y - this.height * 0.5f;
			break;
		}
		}
	}
}
