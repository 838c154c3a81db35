/*
 * Runs a ten-slot save/load panel whose mode string picks the title and each slot's button sprite.
 * ShowSaveDataList hides the play keypad, sets the mode, shows the panel and clears old slots. The
 * slots are rebuilt later, when StartAnimationDone arrives and calls ItemListInit. Each slot
 * reports clicks through Listener, which passes the slot index to ButtonActionState. That method
 * saves or loads through the play controller, or loads through the main controller when no play
 * controller exists. Saved map names become localized position text through mNameContainer.
 */
using UnityEngine;
using System.Collections.Generic;

public class csSaveLoadController : csEventReceiver 
{
	public GameObject mGridObject;
	/// <summary>
	/// Labels treat any value other than "LOAD" as save, but ButtonActionState saves only on
	/// exactly "SAVE".
	/// </summary>
	public string mTypeSaveLoad = "LOAD";
	public UILabel mDescTitleLabel;

	public csGameInfoController mInfoController;

	private List<GameObject> mItemContainer = new List<GameObject>();
	/// <summary>
	/// Maps a saved map name to a system string key for the slot's position label.
	/// </summary>
	public Dictionary<string, string> mNameContainer = new Dictionary<string, string>();
	
	// Use this for initialization
	void Start () 
	{
		// Dictionary.Add throws on a duplicate key, so this fill must run only once per component.
		InitSavePointName ();

		GameObject tmpObj = GameObject.Find("PlayGameController");
		if (tmpObj != null)
		{
			mInfoController = tmpObj.GetComponent<csGameInfoController>();
		}
		else
		{
			// If neither controller object exists, tmpObj is null here and GetComponent throws.
			tmpObj = GameObject.Find("MainGameController");
			mInfoController = tmpObj.GetComponent<csGameInfoController>();				
		}

		if (mTypeSaveLoad == "LOAD")
		{
			mDescTitleLabel.text = LO.SysString("sys_event_script_type_14");		
		}
		else
		{
			mDescTitleLabel.text = LO.SysString("sys_event_script_type_15");		
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Re-shows the keypad that ShowSaveDataList hid. With no play controller, the index is always
	/// loaded through the main controller, whatever the mode.
	/// </summary>
	public void ButtonActionState(string _index)
	{
		AudioController.Play ("sound_0_13_select_click");

		GameObject tmpObj = GameObject.Find("PlayGameController");

		if (tmpObj != null)
		{
			csPlayGameController tmpController = tmpObj.GetComponent<csPlayGameController>();
			tmpController.ShowKeyPad();

			if (mTypeSaveLoad == "SAVE")
			{
				csCharacterController tmpChar = tmpController.mPlayerObject.GetComponent<csCharacterController>();
				// Stores the current map and the player's tile x and y as strings under the slot
				// index.
				mInfoController.SaveData(_index, tmpController.mCurrentMapString, tmpChar.mCurrentIndex.x.ToString(), tmpChar.mCurrentIndex.y.ToString());
				gameObject.SetActive(false);
			}
			else
			{
				tmpController.LoadDataAndSetting(_index);
				gameObject.SetActive(false);
			}
		}
		else
		{
			tmpObj = GameObject.Find("MainGameController");
			csMainGameController tmpController = tmpObj.GetComponent<csMainGameController>();	
			tmpController.LoadDataForIndex(_index);			
			gameObject.SetActive(false);
		}
	}

	public void ButtonActionClose()
	{
		GameObject tmpObj = GameObject.Find("PlayGameController");

		if (tmpObj != null)
		{
			csPlayGameController tmpController = tmpObj.GetComponent<csPlayGameController>();
			tmpController.ShowKeyPad();
		}

		gameObject.SetActive(false);
	}

	public void StartAnimationDone()
	{
		// Invokes by name with zero delay, so ItemListInit runs on a later Invoke pass rather than
		// inline. Renaming that method breaks this string.
		Invoke ("ItemListInit", 0.0f);

	}

	public void ShowSaveDataList(string _type)
	{
		GameObject tmpObj = GameObject.Find("PlayGameController");

		if (tmpObj != null)
		{
			csPlayGameController tmpController = tmpObj.GetComponent<csPlayGameController>();
			tmpController.HideKeyPad();
		}

		mTypeSaveLoad = _type;

		if (_type == "LOAD")
		{
			mDescTitleLabel.text = LO.SysString("sys_event_script_type_14");		
		}
		else
		{
			mDescTitleLabel.text = LO.SysString("sys_event_script_type_15");		
		}

		gameObject.SetActive(true);		
		// Leaves the grid empty until ItemListInit rebuilds it.
		ClearItemList ();
	}

	public void ItemListInit()
	{
		ClearItemList ();

		mItemContainer.Clear ();

		Vector2 tmpScale = new Vector2 (1.0f, 1.0f);

		// Must hold at least ten entries, because slot i reads tmpList[i]. An empty dictionary
		// marks an unused slot.
		List<Dictionary<string, string>> tmpList = mInfoController.GetSavedDataListInfo ();

		for (int i = 0; i < 10; i++)
		{
			GameObject tmpObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("LoadListItem");
			tmpObj.transform.parent = mGridObject.transform;
			tmpObj.transform.localScale = tmpScale;

			mItemContainer.Add(tmpObj);

			csSaveLoadItem tmpController = tmpObj.GetComponent<csSaveLoadItem>();
			tmpController.mControllerListener = this;
			tmpController.mCurrentIndex = i.ToString();

			Dictionary<string, string> tmpData = tmpList[i];

			// An empty slot gets placeholder text and a zero time. In LOAD mode it gets a disabled
			// open button, because there is nothing to load.
			if (tmpData.Count == 0)
			{
				tmpController.mTitleLabel.text = "无";
				tmpController.mCharaterSprite.spriteName = "ari_picture_2";
				tmpController.mPositionLabel.text = "无";
				tmpController.mTimeLabel.text = "00:00:00";

				tmpController.mButtonSprite.spriteName = string.Empty;

				if (mTypeSaveLoad == "LOAD")
				{
					tmpController.mButtonSprite.spriteName = "ui_main_open_btn_off";	
					tmpController.mEnableState = false;
				}
				else
				{
					tmpController.mButtonSprite.spriteName = "ui_main_save_btn_on";	
				}
			}
			else
			{
				tmpController.mTitleLabel.text = "文档 " + (i+1).ToString();
				tmpController.mCharaterSprite.spriteName = "ari_picture_1";

				string tmpStr = "Undefined";

				// A filled slot must carry "NAME" and "TIME" keys, or the indexer throws. Unknown
				// map names fall back to "Undefined".
				if (mNameContainer.ContainsKey(tmpData["NAME"]))
				{
					tmpStr = mNameContainer[tmpData["NAME"]];
				}

				tmpController.mPositionLabel.text = LO.SysString(tmpStr);
				tmpController.mTimeLabel.text = CreateCurrentSaveTimeString(tmpData["TIME"]);

				tmpController.enabled = false;

				if (mTypeSaveLoad == "LOAD")
				{
					tmpController.mButtonSprite.spriteName = "ui_main_open_btn_on";	
				}
				else
				{
					tmpController.mButtonSprite.spriteName = "ui_main_overwrite_btn_on";	
				}
			}
		}

		mGridObject.GetComponent<UIGrid>().Reposition ();
	}

	/// <summary>
	/// A "ButtonActionState" tag needs an _info holding "INDEX". A null _info throws.
	/// </summary>
	public override void Listener (string _tag="", Dictionary<string, string> _info=null)
	{
		base.Listener (_tag, _info);

		if (_tag == "ButtonActionState")
		{
			string tmpIndex = _info["INDEX"];
			ButtonActionState(tmpIndex);
		}
	}

	public string CreateCurrentSaveTimeString(string _count)
	{
		// int.Parse throws on non-numeric text. For example, 3725 seconds gives 1 hour, 2 minutes
		// and 5 seconds, which formats as "01:02:05". Hours over 99 print more than two digits.
		int tmpCount = int.Parse (_count);
		
		int tmpHours = tmpCount / 3600;
		int tmpMinutes = tmpCount % 3600 / 60;
		int tmpSeconds = tmpCount % 60;

		return string.Format("{0,2:00}:{1,2:00}:{2,2:00}", tmpHours, tmpMinutes, tmpSeconds);
	}

	public void ClearItemList()
	{
		// Always removes the front item, so the loop ends once every tracked slot is destroyed.
		while (mItemContainer.Count != 0)
		{
			GameObject tmpObj = mItemContainer[0];
			mItemContainer.Remove(tmpObj);
			Destroy(tmpObj);
		}

		UIGrid tmpGrid = mGridObject.GetComponent<UIGrid> ();
		// Destroy takes effect at the end of the frame. Detaching the children at once keeps dying
		// slots out of the next grid Reposition.
		tmpGrid.transform.DetachChildren ();
	}

	public void InitSavePointName()
	{
		mNameContainer.Add ("TileMap_1_1_generated", "sys_event_script_type_16");
		mNameContainer.Add ("TileMap_1_2_generated", "sys_event_script_type_17");
		mNameContainer.Add ("TileMap_2_1_generated", "sys_event_script_type_18");
		mNameContainer.Add ("TileMap_2_3_generated", "sys_event_script_type_19");
		mNameContainer.Add ("TileMap_3_1_generated", "sys_event_script_type_20");
		mNameContainer.Add ("TileMap_3_3_generated", "sys_event_script_type_21");
		mNameContainer.Add ("TileMap_3_8_generated", "sys_event_script_type_46");
		mNameContainer.Add ("TileMap_4_1_generated", "sys_event_script_type_22");
		mNameContainer.Add ("TileMap_4_3_generated", "sys_event_script_type_49");
		mNameContainer.Add ("TileMap_4_7_generated", "sys_event_script_type_23");
		mNameContainer.Add ("TileMap_5_1_generated", "sys_event_script_type_24");
		mNameContainer.Add ("TileMap_5_3_generated", "sys_event_script_type_25");
		mNameContainer.Add ("TileMap_5_5_generated", "sys_event_script_type_48");
		mNameContainer.Add ("TileMap_6_2_generated", "sys_event_script_type_26");
		mNameContainer.Add ("TileMap_6_5_generated", "sys_event_script_type_27");
		mNameContainer.Add ("TileMap_7_2_generated", "sys_event_script_type_28");
		mNameContainer.Add ("TileMap_4_10_generated", "sys_event_script_type_50");
	}
}
