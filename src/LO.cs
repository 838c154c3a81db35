/*
 * Loads two string tables from XML documents into dictionaries on a lazily created singleton
 * component, and serves lookups by key. GetInstance builds the GameObject, stores the component in
 * _instance and then calls CustomInit, which refills mContainer through InitData before
 * mSysContainer. Both loaders need _instance to be set already. String and SysString create the
 * instance on first use and return an empty string for keys they do not hold.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class LO : MonoBehaviour
{
	public static LO	_instance;
	public Dictionary<string, string> mSysContainer = new Dictionary<string, string>();
	public Dictionary<string, string> mContainer = new Dictionary<string, string>();
	static public LO GetInstance ()
	{
		if (_instance == null) {
			GameObject _l_Object = new GameObject ("LO");
	
			_l_Object.AddComponent<LO> ();
			_instance = _l_Object.GetComponent<LO> ();
			_instance.CustomInit ();
		}
		return _instance;
	}
	
	public void CustomInit ()
	{
		InitData ();
		_instance.mSysContainer.Clear ();
		XmlDocument xmlDoc = csXMLParserManager.GetInstance ().GetXmlDocumentFileName ("language_table_sys_jp");
		XmlNode docmentElements = xmlDoc.DocumentElement;
		if (docmentElements.HasChildNodes) {
			XmlNodeList xmlNodeList = docmentElements.ChildNodes;
			for (int i = 0; i < xmlNodeList.Count; i++) {
				XmlNode xmlNode = xmlNodeList [i];
				// Each row must have at least four child nodes, with the key in the first and the
				// text in the fourth; a key that appears twice makes Add throw.
				string strTableID = xmlNode.ChildNodes [0].InnerXml;
				string strTableState = xmlNode.ChildNodes [3].InnerXml;
				// Turns literal backslash-n and backslash-t sequences from the XML into real
				// newline and tab characters.
				strTableState = strTableState.Replace ("\\n", "\n");
				strTableState = strTableState.Replace ("\\t", "\t");
				_instance.mSysContainer.Add (strTableID, strTableState);
			}
		}
	}

	public static void InitData ()
	{
		_instance.mContainer.Clear ();
		string strFilePath = "language_table_0_jp";
		strFilePath += "_0";
		Debug.Log ("Init ---> File Name 3" + strFilePath);
			
				XmlDocument xmlDoc = csXMLParserManager.GetInstance ().GetXmlDocumentFileName (strFilePath);
				XmlNode docmentElements = xmlDoc.DocumentElement;
				if (docmentElements.HasChildNodes) {
					XmlNodeList xmlNodeList = docmentElements.ChildNodes;
					for (int i = 0; i < xmlNodeList.Count; i++) {
						XmlNode xmlNode = xmlNodeList [i];
						string strTableID = xmlNode.ChildNodes [0].InnerXml;
						string strTableState = xmlNode.ChildNodes [3].InnerXml;
						strTableState = strTableState.Replace ("\\n", "\n");
						strTableState = strTableState.Replace ("\\t", "\t");
						_instance.mContainer.Add (strTableID, strTableState);
					}
				}
	}

	static public int mType = -1;
	// Update is called once per frame
	void Update ()
	{
				
	}

	static public string String (string _key)
	{
		if (_instance == null) {
			_instance = GetInstance ();
		}

		if (_instance.mContainer.ContainsKey (_key)) {
			return _instance.mContainer [_key];
		}

		return string.Empty;
	}
	
	static public string SysString (string _key)
	{
		if (_instance == null) {
			_instance = GetInstance ();
		}
		if (_instance.mSysContainer.ContainsKey (_key)) {
			return _instance.mSysContainer [_key];
		} else {
			return string.Empty;
		}

	}
	public int mAgo_Type = -1;
	public int mAgo_Count = -1;
	/// <summary>
	/// Maps a play count to a bucket value by range: 0 gives 1, 1–3 give 2, 4–8 give 5 and 9–11
	/// give 10. After that, 12–17 give 20, 30 and 40 in steps of two, so 13 returns 20. A count of
	/// 18 gives 49, and 19 or more gives 50. Negative counts match no branch and come back
	/// unchanged.
	/// </summary>
	public int PlayCountCheck (int _count)
	{
		if (_count == 0) {
			_count = 1;
		} else if (_count >= 1 && 4 > _count) {
			_count = 2;
		} else if (_count >= 4 && 9 > _count) {
			_count = 5;
		} else if (_count >= 9 && 12 > _count) {
			_count = 10;
		} else if (_count >= 12 && 14 > _count) {
			_count = 20;
		} else if (_count >= 14 && 16 > _count) {
			_count = 30;
		} else if (_count >= 16 && 18 > _count) {
			_count = 40;
		} else if (_count == 18) {
			_count = 49;
		} else if (_count >= 19) {
			_count = 50;
		}
		
		return _count;
	}
}
