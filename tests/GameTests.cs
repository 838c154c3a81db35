using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-ins hold static state (the scene, PlayerPrefs, Time, Input).
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Remembers every tag that it is called with.
/// </summary>
public class Recorder : csEventReceiver
{
	/// <summary>
	/// Tags are kept in call order with duplicates, so a test can check both which callbacks came
	/// and how many times; the info dictionary is ignored.
	/// </summary>
	public List<string> mTags = new List<string> ();

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		mTags.Add (_tag);
	}
}

public class GameTests
{
	private Recorder mRecorder;

	public GameTests ()
	{
		// xUnit makes a new instance for each test, so this runs before every one. Loading a level
		// empties the scene that Find and Raycast search. PlayerPrefs is not cleared, so save
		// slots written by one test remain for the next.
		Application.LoadLevel ("test");
		mRecorder = new GameObject ("Recorder").AddComponent<Recorder> ();
	}

	[Fact]
	public void TextTables_GiveShippedTextsUnescaped_AndEmptyForUnknownKeys ()
	{
		Assert.Equal ("A doll's legs lie on the floor.\nTake them?", LO.String ("text_5_6_1"));
		Assert.Equal ("Save", LO.SysString ("sys_event_script_type_15"));
		Assert.Equal ("", LO.String ("sys_event_script_type_15"));
		Assert.Equal ("", LO.SysString ("text_5_6_1"));
	}

	[Fact]
	public void PlayCountCheck_GivesEachBracket ()
	{
		int[] tmpCounts = { -3, 0, 1, 3, 4, 8, 9, 11, 12, 13, 14, 16, 18, 19 };
		int[] tmpBrackets = { -3, 1, 2, 2, 5, 5, 10, 10, 20, 20, 30, 40, 49, 50 };
		for (int i = 0; i < tmpCounts.Length; i++) {
			Assert.Equal (tmpBrackets [i], LO.GetInstance ().PlayCountCheck (tmpCounts [i]));
		}
	}

	[Fact]
	public void StoryData_KeepsItsMessagesWhenTheArrayChanges ()
	{
		string[] tmpMessages = { "first", "second" };
		StoryData tmpData = StoryData.CreateStoryData ("atlas", "image", tmpMessages);
		tmpMessages [0] = "changed";
		Assert.Equal (new List<string> { "first", "second" }, tmpData.mMessageContainer);
	}

	[Fact]
	public void TestTouch_CountsOnlyTouchesThatBeginOverACollider ()
	{
		// Screen is static, and the mapping below depends on 640 × 960.
		Screen.width = 640;
		Screen.height = 960;
		Camera tmpCamera = new GameObject ("Camera").AddComponent<Camera> ();
		tmpCamera.transform.position = new Vector3 (10, 20, -10);
		new GameObject ("Box").AddComponent<BoxCollider2D> ().transform.position = new Vector3 (12, 21, 0);
		TestTouch tmpTouch = new GameObject ("Touch").AddComponent<TestTouch> ();
		tmpTouch.mCamera = tmpCamera;
		tmpTouch.CountLabel = new GameObject ("CountLabel").AddComponent<UILabel> ();

		// At size 5, a pixel is 10 / 960 of a unit: (512, 576) is the box's centre.
		Touch tmpOnBox = new Touch { phase = TouchPhase.Began, position = new Vector2 (512, 576) };
		// (100, 100) maps to about (7.7, 16.0), outside the unit box at (12, 21). The moved touch
		// is on the box but did not begin there, so the expected 1 comes from the first touch
		// alone.
		Touch tmpElsewhere = new Touch { phase = TouchPhase.Began, position = new Vector2 (100, 100) };
		Touch tmpMoved = new Touch { phase = TouchPhase.Moved, position = new Vector2 (512, 576) };
		Input.touches = new Touch[] { tmpOnBox, tmpElsewhere, tmpMoved };
		tmpTouch.gameObject.SendMessage ("Update");
		Input.touches = new Touch[0];

		Assert.Equal ("1", tmpTouch.CountLabel.text);
	}

	[Fact]
	public void AnimateUVs_ScrollsTheForegroundByTimeAndSpeed ()
	{
		Renderer tmpRenderer = new GameObject ("Water").AddComponent<Renderer> ();
		tmpRenderer.gameObject.AddComponent<csAnimateUVs> ().mSpeed = 0.5f;
		// With Time.time 3 and speed 0.5, both expected offsets are 3 × 0.5 = 1.5.
		Time.time = 3;
		tmpRenderer.gameObject.SendMessage ("Start");
		tmpRenderer.gameObject.SendMessage ("Update");

		Assert.Equal ("Foreground", tmpRenderer.sortingLayerName);
		Assert.Equal (1.5f, tmpRenderer.material.mainTextureOffset.x);
		Assert.Equal (1.5f, tmpRenderer.material.mainTextureOffset.y);
	}

	[Fact]
	public void AnimationEvents_ReachTheirTargets ()
	{
		csAnimationReceiver tmpReceiver = new GameObject ("Receiver").AddComponent<csAnimationReceiver> ();
		tmpReceiver.mTag = "Opened";
		// This call comes before mListener is set, and the recorder ends with a single "Opened",
		// so only the second call reaches a listener.
		tmpReceiver.AnimationEventType ();
		tmpReceiver.mListener = mRecorder;
		tmpReceiver.AnimationEventType ();
		Assert.Equal (new[] { "Opened" }, mRecorder.mTags);

		csEventTileMapBase tmpTileMap = new GameObject ("TileMap").AddComponent<csEventTileMapBase> ();
		tmpTileMap.mBlackCoverUnderUI = new GameObject ("BlackCover");
		tmpTileMap.mBlackCoverUnderUI.SetActive (false);
		csAnimationFunction tmpFunction = new GameObject ("Function").AddComponent<csAnimationFunction> ();
		tmpFunction.mTileController = tmpTileMap;
		// The message is sent by name. The test expects it to switch on the cover turned off
		// above, which csEventTileMapBase.Listener does for this tag.
		tmpFunction.gameObject.SendMessage ("EnableBlackCoverUnderUI");
		Assert.True (tmpTileMap.mBlackCoverUnderUI.activeSelf);

		csPopupMessage tmpPopup = new GameObject ("Popup").AddComponent<csPopupMessage> ();
		tmpPopup.mMessageLabel = new GameObject ("Label").AddComponent<UILabel> ();
		csPopupMessageBackground tmpBackground = new GameObject ("Background").AddComponent<csPopupMessageBackground> ();
		tmpBackground.mMessageController = tmpPopup;
		tmpPopup.ShowMessage ("Hello", mRecorder, "Read");
		// ShowMessage clears the label, and the text is expected only after the background gets
		// StartAnimationDone.
		Assert.Equal ("", tmpPopup.mMessageLabel.text);
		tmpBackground.gameObject.SendMessage ("StartAnimationDone");
		Assert.Equal ("Hello", tmpPopup.mMessageLabel.text);
	}

	/// <summary>
	/// The camera object is its own mCamera, and a Camera and an Animator are added before Start is
	/// sent. deltaTime 0.1 then holds for every later frame.
	/// </summary>
	private csCameraTracking NewCamera (GameObject _target)
	{
		csCameraTracking tmpTracking = new GameObject ("MainCamera").AddComponent<csCameraTracking> ();
		tmpTracking.mCamera = tmpTracking.gameObject;
		tmpTracking.gameObject.AddComponent<Camera> ();
		tmpTracking.mAnimator = tmpTracking.gameObject.AddComponent<Animator> ();
		tmpTracking.mTargetObject = _target;
		tmpTracking.gameObject.SendMessage ("Start");
		Time.deltaTime = 0.1f;
		return tmpTracking;
	}

	private void Frames (csCameraTracking _tracking, int _count)
	{
		for (int i = 0; i < _count; i++) {
			_tracking.gameObject.SendMessage ("Update");
		}
	}

	[Fact]
	public void Camera_ChangeTarget_MovesAtItsSpeed_AndCallsBackOnceOnArrival ()
	{
		GameObject tmpTarget = new GameObject ("Target");
		tmpTarget.transform.position = new Vector3 (3, 4, 0);
		csCameraTracking tmpTracking = NewCamera (null);
		tmpTracking.ChangeTarget (tmpTarget, 10, mRecorder, "Arrived");

		// Speed 10 times deltaTime 0.1 gives a 1-unit step. From the origin toward (3, 4), which
		// is 5 away, that is a fifth of the way: (0.6, 0.8).
		Frames (tmpTracking, 1);
		Assert.Equal (0.6f, tmpTracking.transform.position.x, 4);
		Assert.Equal (0.8f, tmpTracking.transform.position.y, 4);
		Assert.Equal (-10f, tmpTracking.transform.position.z);
		Assert.Empty (mRecorder.mTags);

		// Eleven frames allow 11 units for a 5-unit trip, and the single "Arrived" shows the
		// callback does not repeat after arrival.
		Frames (tmpTracking, 10);
		Assert.Equal (new[] { "Arrived" }, mRecorder.mTags);
		Assert.False (tmpTracking.mIsChanging);
		Assert.Equal (3f, tmpTracking.transform.position.x, 4);
	}

	[Fact]
	public void Camera_ChangeCameraSize_EasesTheSize_AndCallsBackWhenThere ()
	{
		csCameraTracking tmpTracking = NewCamera (new GameObject ("Target"));
		tmpTracking.ChangeCameraSize (3, 5, mRecorder, "Sized");

		// The stub Camera starts at size 5. The test expects 4 after one frame and 3 to one
		// decimal place after twenty more.
		Frames (tmpTracking, 1);
		Assert.Equal (4f, tmpTracking.mTargetCamera.orthographicSize, 4);
		Frames (tmpTracking, 20);
		Assert.Equal (new[] { "Sized" }, mRecorder.mTags);
		Assert.False (tmpTracking.mIsSizeChanging);
		Assert.Equal (3f, tmpTracking.mTargetCamera.orthographicSize, 1);
	}

	[Fact]
	public void Camera_FollowsJumpsAndShakes ()
	{
		GameObject tmpTarget = new GameObject ("Target");
		tmpTarget.transform.position = new Vector3 (10, 0, 0);
		csCameraTracking tmpTracking = NewCamera (tmpTarget);
		Assert.Equal ("default", tmpTracking.mAnimator.mTrigger);

		Frames (tmpTracking, 1);
		Assert.Equal (1f, tmpTracking.transform.position.x, 4);
		tmpTracking.CameraPositionToTarget ();
		Assert.Equal (10f, tmpTracking.transform.position.x);
		Assert.Equal (-10f, tmpTracking.transform.position.z);

		tmpTracking.ShakeAnimation ();
		Assert.Equal ("shake", tmpTracking.mAnimator.mTrigger);
		tmpTracking.ShakeAnimationWeak ();
		Assert.Equal ("shake_weak", tmpTracking.mAnimator.mTrigger);
	}

	/// <summary>
	/// Because the constructor emptied the scene, lookups of "PlayGameController" by name find this
	/// scene's controller. Its Start loads a slot only when "LoadIndex" is set.
	/// </summary>
	private GameScene StartPlay ()
	{
		GameScene tmpScene = GameScene.Play ();
		tmpScene.Start ();
		return tmpScene;
	}

	/// <summary>
	/// The player touches the doll, the message's animation ends and the player taps it.
	/// </summary>
	private string TouchDoll (GameScene _scene)
	{
		StringWriter tmpLog = new StringWriter ();
		TextWriter tmpOut = Console.Out;
		Console.SetOut (tmpLog);
		_scene.mDoll.Listener ("ACTION");
		Console.SetOut (tmpOut);
		// Child 1 of the popup is Background, since GameScene.Play adds Label first.
		_scene.mPopup.transform.GetChild (1).gameObject.SendMessage ("StartAnimationDone");
		Assert.Equal (LO.String ("text_5_6_1"), _scene.mPopup.mMessageLabel.text);
		_scene.mPopup.gameObject.SendMessage ("OnClick");
		return tmpLog.ToString ();
	}

	[Fact]
	public void LegsDoll_TakingTheLegs_KeepsThemOnce ()
	{
		GameScene tmpScene = StartPlay ();
		// It is seeded with "Y" so that the expected "YY" shows taking the legs adds to DollCount
		// instead of replacing it.
		tmpScene.mInfo.SetStringData ("DollCount", "Y");

		Assert.Contains ("sound_1_38_doll", TouchDoll (tmpScene));
		Assert.False (tmpScene.mPopup.gameObject.activeSelf);
		Assert.True (tmpScene.mPlay.mActionPopup.activeSelf);
		Assert.Equal ("Take", tmpScene.mPlay.mActionButtonLabels [0].text);
		Assert.Equal ("Leave them", tmpScene.mPlay.mActionButtonLabels [1].text);

		tmpScene.mPlay.ActionButtonClick (0);
		Assert.False (tmpScene.mPlay.mActionPopup.activeSelf);
		Assert.False (tmpScene.mDoll.mLegsDoll.activeSelf);
		Assert.Equal ("Y", tmpScene.mInfo.GetStringData ("Get_Item_LegsDoll_5_9"));
		Assert.Equal (1, tmpScene.mInfo.mItemCount ["item_5_6_doll_legs"]);
		Assert.Contains ("item_5_6_doll_legs", tmpScene.mInfo.mDisableItems);
		Assert.Equal ("YY", tmpScene.mInfo.GetStringData ("DollCount"));

		tmpScene.mDoll.Listener ("ACTION");
		Assert.False (tmpScene.mPopup.gameObject.activeSelf);
	}

	[Fact]
	public void LegsDoll_Declining_ChangesNothing ()
	{
		GameScene tmpScene = StartPlay ();
		TouchDoll (tmpScene);
		// Button 1 is "Leave them". DollCount is never seeded here, so the string data is expected
		// to stay wholly empty.
		tmpScene.mPlay.ActionButtonClick (1);

		Assert.False (tmpScene.mPlay.mActionPopup.activeSelf);
		Assert.True (tmpScene.mDoll.mLegsDoll.activeSelf);
		Assert.Empty (tmpScene.mInfo.mStringData);
		Assert.Empty (tmpScene.mInfo.mItemCount);
	}

	private string[] Row (csSaveLoadItem _slot)
	{
		return new[] { _slot.mTitleLabel.text, _slot.mPositionLabel.text, _slot.mTimeLabel.text, _slot.mButtonSprite.spriteName };
	}

	[Fact]
	public void SaveLoad_SaveInPlay_ThenTheLoadListShowsTheSlot ()
	{
		GameScene tmpScene = StartPlay ();
		tmpScene.mPlay.mCurrentMapString = "TileMap_1_1_generated";
		tmpScene.mPlay.mPlayerObject.GetComponent<csCharacterController> ().mCurrentIndex = new Vector2 (3, 4);
		// One Update adds 3725 to the play time, which is saved as "3725" and shown as 01:02:05
		// (3600 + 120 + 5 seconds).
		Time.deltaTime = 3725;
		tmpScene.mController.SendMessage ("Update");

		tmpScene.OpenSaveLoad ("SAVE");
		Assert.Equal ("Save", tmpScene.mSaveLoad.mDescTitleLabel.text);
		Assert.False (tmpScene.mPlay.mKeyPad.activeSelf);
		tmpScene.Slot (0).gameObject.SendMessage ("OnClick");
		Assert.True (tmpScene.mPlay.mKeyPad.activeSelf);
		Assert.False (tmpScene.mSaveLoad.gameObject.activeSelf);

		tmpScene.OpenSaveLoad ("LOAD");
		// The list is opened a second time, yet ten rows are expected, so rows from the first
		// opening must not remain.
		Assert.Equal (10, tmpScene.mSaveLoad.mGridObject.transform.childCount);
		Assert.Equal (new[] { "文档 1", "1F Room 1", "01:02:05", "ui_main_open_btn_on" }, Row (tmpScene.Slot (0)));
		// No test writes slot 9, so it is expected blank. The grid at the origin with cellHeight
		// 100 puts row 9 at 0 − 9 × 100 = −900.
		Assert.Equal (new[] { "无", "无", "00:00:00", "ui_main_open_btn_off" }, Row (tmpScene.Slot (9)));
		Assert.Equal (-900f, tmpScene.Slot (9).transform.position.y);
		tmpScene.Slot (9).gameObject.SendMessage ("OnClick");
		Assert.True (tmpScene.mSaveLoad.gameObject.activeSelf);

		tmpScene.mSaveLoad.ButtonActionClose ();
		Assert.True (tmpScene.mPlay.mKeyPad.activeSelf);
		Assert.False (tmpScene.mSaveLoad.gameObject.activeSelf);
	}

	[Fact]
	public void SaveLoad_LoadInPlay_RestoresTheSlot_OfAnUnlistedMapToo ()
	{
		GameScene tmpScene = StartPlay ();
		tmpScene.mInfo.mPlayTime = 90;
		tmpScene.mInfo.SaveData ("0", "TileMap_9_9_generated", "5", "6");
		// The play time is reset after saving so that the expected 90 can come only from the slot.
		tmpScene.mInfo.mPlayTime = 0;

		tmpScene.OpenSaveLoad ("LOAD");
		Assert.Equal ("Unknown place", tmpScene.Slot (0).mPositionLabel.text);
		tmpScene.Slot (0).gameObject.SendMessage ("OnClick");

		Assert.False (tmpScene.mSaveLoad.gameObject.activeSelf);
		Assert.Equal ("TileMap_9_9_generated", tmpScene.mPlay.mCurrentMapString);
		Assert.Equal (new Vector2 (5, 6), tmpScene.mPlay.mPlayerObject.GetComponent<csCharacterController> ().mCurrentIndex);
		Assert.Equal (90f, tmpScene.mInfo.mPlayTime);
	}

	[Fact]
	public void SaveLoad_LoadOnTheTitleScreen_StartsPlayInTheSlot ()
	{
		GameScene tmpTitle = new GameScene ();
		csGameInfoController tmpInfo = tmpTitle.Add<csGameInfoController> ("MainGameController");
		tmpInfo.gameObject.AddComponent<csMainGameController> ();
		tmpTitle.AddSaveLoadScreen ();
		tmpTitle.Start ();
		tmpInfo.mPlayTime = 120;
		tmpInfo.SaveData ("0", "TileMap_2_1_generated", "7", "8");

		tmpTitle.OpenSaveLoad ("LOAD");
		// Loading from the title stores "LoadIndex" and empties the scene, so the title controller
		// can no longer be found.
		tmpTitle.Slot (0).gameObject.SendMessage ("OnClick");
		Assert.Equal ("PlayGame", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("MainGameController"));

		// The new play controller's Start reads "LoadIndex", restores slot 0 and deletes the key,
		// so later play scenes start without loading.
		GameScene tmpScene = StartPlay ();
		Assert.Equal ("TileMap_2_1_generated", tmpScene.mPlay.mCurrentMapString);
		Assert.Equal (new Vector2 (7, 8), tmpScene.mPlay.mPlayerObject.GetComponent<csCharacterController> ().mCurrentIndex);
		Assert.Equal (120f, tmpScene.mInfo.mPlayTime);
	}

	[Fact]
	public void ShadowController_TintsItsSprite ()
	{
		UISprite tmpSprite = new GameObject ("Shadow").AddComponent<UISprite> ();
		csShadowController tmpShadow = tmpSprite.gameObject.AddComponent<csShadowController> ();
		tmpSprite.gameObject.SendMessage ("Start");
		tmpShadow.SetSpriteColor (new Color (0, 0, 0, 0.5f));
		Assert.Equal (new Color (0, 0, 0, 0.5f), tmpSprite.color);
	}
}
