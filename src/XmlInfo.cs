using System.Xml;
using UnityEngine;

/// <summary>
/// Base of the data read from XML: the root element of a document, or of a named text asset, goes
/// to Parse, and each subclass reads its own attributes there.
/// </summary>
public class XmlInfo
{
	public XmlInfo()
	{
	}
	public XmlInfo(string assetName)
	{
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(((TextAsset)Resources.Load(assetName)).text);
		this.Parse(xml.DocumentElement);
	}
	public XmlInfo(XmlDocument xml)
	{
		this.Parse(xml.DocumentElement);
	}
	public virtual void Parse(XmlNode xml)
	{
	}
	/// <summary>
	/// The attribute's value as an int; 0 for a missing attribute (null).
	/// </summary>
	protected int ParseInt(XmlNode node)
	{
		if (node == null)
		{
			return 0;
		}
		return int.Parse(node.Value);
	}
}
