using UnityEngine;
using System.Xml;

/// <summary>
/// Reads the XML text assets that Resources holds.
/// </summary>
public class csXMLParserManager
{
	private static csXMLParserManager mInstance = new csXMLParserManager ();

	public static csXMLParserManager GetInstance ()
	{
		return mInstance;
	}

	public XmlDocument GetXmlDocumentFileName (string _name)
	{
		TextAsset tmpAsset = (TextAsset)Resources.Load (_name);
		XmlDocument tmpDocument = new XmlDocument ();
		tmpDocument.LoadXml (tmpAsset.text);
		return tmpDocument;
	}
}
