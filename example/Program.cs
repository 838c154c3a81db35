// The start: plays Unity's part for the game's scripts. It builds the play scene in code, as the
// scene file and the inspector would, sends Start, then plays as a player would: takes the doll's
// legs, saves to slot 0 and prints the ten rows of the load list.
using System;
using System.Collections.Generic;
using UnityEngine;

GameScene tmpScene = GameScene.Play ();
tmpScene.Start ();

// The player touches the doll; the popup's opening animation ends, and the player taps it.
tmpScene.mDoll.Listener ("ACTION");
tmpScene.mPopup.transform.GetChild (1).gameObject.SendMessage ("StartAnimationDone");
Console.WriteLine ("Message: " + tmpScene.mPopup.mMessageLabel.text);
tmpScene.mPopup.gameObject.SendMessage ("OnClick");
Console.WriteLine ("Buttons: " + tmpScene.mPlay.mActionButtonLabels [0].text + " / " + tmpScene.mPlay.mActionButtonLabels [1].text);
tmpScene.mPlay.ActionButtonClick (0);
Console.WriteLine ("Get_Item_LegsDoll_5_9: " + tmpScene.mInfo.GetStringData ("Get_Item_LegsDoll_5_9"));

// An hour of play, then the save screen: slot 0.
Time.deltaTime = 3725;
tmpScene.mController.SendMessage ("Update");
tmpScene.OpenSaveLoad ("SAVE");
tmpScene.Slot (0).gameObject.SendMessage ("OnClick");

tmpScene.OpenSaveLoad ("LOAD");
Console.WriteLine (tmpScene.mSaveLoad.mDescTitleLabel.text + ":");
for (int i = 0; i < 10; i++) {
	csSaveLoadItem tmpSlot = tmpScene.Slot (i);
	Console.WriteLine ("  " + tmpSlot.mTitleLabel.text + " | " + tmpSlot.mPositionLabel.text + " | " + tmpSlot.mTimeLabel.text + " | " + tmpSlot.mButtonSprite.spriteName);
}

/// <summary>
/// A scene built in code: its objects, and the public fields that the inspector would set.
/// </summary>
public class GameScene
{
	private List<GameObject> mObjects = new List<GameObject> ();
	public GameObject mController;
	public csGameInfoController mInfo;
	public csPlayGameController mPlay;
	public csPopupMessage mPopup;
	public csSaveLoadController mSaveLoad;
	public csEvent_5_9_legsDoll mDoll;

	/// <summary>
	/// The play scene: its controller, the player on TileMap_5_5_generated, the keypad, both
	/// popups, the save/load screen and the legs doll event.
	/// </summary>
	public static GameScene Play ()
	{
		GameScene tmpScene = new GameScene ();
		tmpScene.mPlay = tmpScene.Add<csPlayGameController> ("PlayGameController");
		tmpScene.mController = tmpScene.mPlay.gameObject;
		tmpScene.mInfo = tmpScene.mController.AddComponent<csGameInfoController> ();
		tmpScene.mPlay.mCurrentMapString = "TileMap_5_5_generated";
		tmpScene.mPlay.mPlayerObject = tmpScene.Add<csCharacterController> ("Player").gameObject;
		tmpScene.mPlay.mKeyPad = tmpScene.Add<UISprite> ("KeyPad").gameObject;

		tmpScene.mPopup = tmpScene.Add<csPopupMessage> ("MessagePopup");
		tmpScene.mPlay.mPopupMessage = tmpScene.mPopup;
		tmpScene.mPopup.mMessageLabel = tmpScene.Add<UILabel> ("Label", tmpScene.mPopup.transform);
		tmpScene.Add<csPopupMessageBackground> ("Background", tmpScene.mPopup.transform).mMessageController = tmpScene.mPopup;
		tmpScene.mPopup.gameObject.SetActive (false);

		tmpScene.mPlay.mActionPopup = tmpScene.Add<UISprite> ("ActionPopup").gameObject;
		Transform tmpButtons = tmpScene.mPlay.mActionPopup.transform;
		tmpScene.mPlay.mActionButtonLabels = new UILabel[] { tmpScene.Add<UILabel> ("Button0", tmpButtons), tmpScene.Add<UILabel> ("Button1", tmpButtons) };
		tmpScene.mPlay.mActionPopup.SetActive (false);

		tmpScene.AddSaveLoadScreen ();
		tmpScene.mDoll = tmpScene.Add<csEvent_5_9_legsDoll> ("Event_5_9");
		tmpScene.mDoll.mLegsDoll = tmpScene.Add<UISprite> ("LegsDoll", tmpScene.mDoll.transform).gameObject;
		return tmpScene;
	}

	/// <summary>
	/// The save/load screen with its grid and title, and the LoadListItem prefab in Resources.
	/// </summary>
	public void AddSaveLoadScreen ()
	{
		csSaveLoadItem tmpItem = Add<csSaveLoadItem> ("LoadListItem");
		tmpItem.mTitleLabel = Add<UILabel> ("Title", tmpItem.transform);
		tmpItem.mPositionLabel = Add<UILabel> ("Position", tmpItem.transform);
		tmpItem.mTimeLabel = Add<UILabel> ("Time", tmpItem.transform);
		tmpItem.mCharaterSprite = Add<UISprite> ("Character", tmpItem.transform);
		tmpItem.mButtonSprite = Add<UISprite> ("Button", tmpItem.transform);
		Resources.Register ("LoadListItem", tmpItem.gameObject);

		mSaveLoad = Add<csSaveLoadController> ("SaveLoadScreen");
		mSaveLoad.mGridObject = Add<UIGrid> ("Grid", mSaveLoad.transform).gameObject;
		mSaveLoad.mDescTitleLabel = Add<UILabel> ("Title", mSaveLoad.transform);
	}

	public T Add<T> (string _name, Transform _parent = null) where T : Component, new()
	{
		GameObject tmpObject = new GameObject (_name);
		tmpObject.transform.parent = _parent;
		mObjects.Add (tmpObject);
		return tmpObject.AddComponent<T> ();
	}

	/// <summary>
	/// Sends Start to every object, as Unity does before the first frame.
	/// </summary>
	public void Start ()
	{
		foreach (GameObject tmpObject in mObjects) {
			tmpObject.SendMessage ("Start");
		}
	}

	/// <summary>
	/// Opens the save/load screen, and its opening animation ends.
	/// </summary>
	public void OpenSaveLoad (string _type)
	{
		mSaveLoad.ShowSaveDataList (_type);
		mSaveLoad.gameObject.SendMessage ("StartAnimationDone");
	}

	public csSaveLoadItem Slot (int _index)
	{
		return mSaveLoad.mGridObject.transform.GetChild (_index).GetComponent<csSaveLoadItem> ();
	}
}
