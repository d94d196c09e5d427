/*
 * Extends XmlInfo with five integers, x, y, level, rows and cols, which are set only by Parse and
 * exposed through read-only properties. Parse calls the base Parse first, then reads each value
 * from the matching XML attribute through ParseInt.
 */
using System.Xml;

public class ItemInfo: XmlInfo
{
	private int _x;
	private int _y;
	private int _level;
	private int _rows;
	private int _cols;
	public ItemInfo()
	{
	}
	public ItemInfo(string assetName): base(assetName)
	{
	}
	public ItemInfo(XmlDocument xml): base(xml)
	{
	}
	public int x
	{
		get
		{
			return this._x;
		}
	}
	public int y
	{
		get
		{
			return this._y;
		}
	}
	public int level
	{
		get
		{
			return this._level;
		}
	}
	public int rows
	{
		get
		{
			return this._rows;
		}
	}
	public int cols
	{
		get
		{
			return this._cols;
		}
	}
	public override void Parse(XmlNode xml)
	{
		base.Parse(xml);
		this._x = this.ParseInt(xml.Attributes.GetNamedItem("x"));
		this._y = this.ParseInt(xml.Attributes.GetNamedItem("y"));
		this._level = this.ParseInt(xml.Attributes.GetNamedItem("level"));
		this._rows = this.ParseInt(xml.Attributes.GetNamedItem("rows"));
		this._cols = this.ParseInt(xml.Attributes.GetNamedItem("cols"));
	}
}
