using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// State of a game: string data, items, play time, and the ten save slots kept in PlayerPrefs.
/// </summary>
public class csGameInfoController : MonoBehaviour
{
	private static readonly string[] mSaveFields = { "NAME", "X", "Y", "TIME" };

	public Dictionary<string, string> mStringData = new Dictionary<string, string> ();
	public Dictionary<string, int> mItemCount = new Dictionary<string, int> ();
	public HashSet<string> mDisableItems = new HashSet<string> ();
	public float mPlayTime;

	// Update is called once per frame
	void Update ()
	{
		mPlayTime += Time.deltaTime;
	}

	/// <summary>
	/// Returns an empty string, never null, when the key was never set.
	/// </summary>
	public string GetStringData (string _key)
	{
		if (mStringData.ContainsKey (_key)) {
			return mStringData [_key];
		}
		return string.Empty;
	}

	public void SetStringData (string _key, string _value)
	{
		mStringData [_key] = _value;
	}

	public void AddItemCount (string _item, string _count)
	{
		int tmpCount;
		mItemCount.TryGetValue (_item, out tmpCount);
		mItemCount [_item] = tmpCount + int.Parse (_count);
	}

	/// <summary>
	/// Marks the item as one that can't be used.
	/// </summary>
	public void SetItemDiable (string _item)
	{
		mDisableItems.Add (_item);
	}

	/// <summary>
	/// Keeps the map's name, the player's grid x and y and the whole play seconds in slot _index.
	/// </summary>
	public void SaveData (string _index, string _mapName, string _x, string _y)
	{
		string[] tmpValues = { _mapName, _x, _y, ((int)mPlayTime).ToString () };
		for (int i = 0; i < mSaveFields.Length; i++) {
			PlayerPrefs.SetString (SaveKey (_index, mSaveFields [i]), tmpValues [i]);
		}
	}

	/// <summary>
	/// Ten slots with NAME, X, Y and TIME; an unused slot's dictionary is empty.
	/// </summary>
	public List<Dictionary<string, string>> GetSavedDataListInfo ()
	{
		List<Dictionary<string, string>> tmpList = new List<Dictionary<string, string>> ();
		for (int i = 0; i < 10; i++) {
			Dictionary<string, string> tmpData = new Dictionary<string, string> ();
			if (PlayerPrefs.HasKey (SaveKey (i.ToString (), "NAME"))) {
				foreach (string tmpField in mSaveFields) {
					tmpData.Add (tmpField, PlayerPrefs.GetString (SaveKey (i.ToString (), tmpField)));
				}
			}
			tmpList.Add (tmpData);
		}
		return tmpList;
	}

	private static string SaveKey (string _index, string _field)
	{
		return "SAVE_DATA_" + _index + "_" + _field;
	}
}
