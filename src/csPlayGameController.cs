using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller of the play scene: the player, the current map, the keypad, the message and action
/// popups, and loading a saved slot.
/// </summary>
public class csPlayGameController : MonoBehaviour
{
	public GameObject mPlayerObject;
	public string mCurrentMapString = string.Empty;
	public GameObject mKeyPad;
	public csPopupMessage mPopupMessage;
	public GameObject mActionPopup;
	public UILabel[] mActionButtonLabels;

	private csEventReceiver mActionListener;
	private string mActionTag;

	// Use this for initialization
	void Start ()
	{
		// The title screen leaves the chosen slot in "LoadIndex" before it loads this level.
		if (PlayerPrefs.HasKey ("LoadIndex")) {
			LoadDataAndSetting (PlayerPrefs.GetString ("LoadIndex"));
			PlayerPrefs.DeleteKey ("LoadIndex");
		}
	}

	public void ShowKeyPad ()
	{
		mKeyPad.SetActive (true);
	}

	public void HideKeyPad ()
	{
		mKeyPad.SetActive (false);
	}

	public void ShowMessagePopup (string _message, csEventReceiver _listener, string _tag)
	{
		mPopupMessage.ShowMessage (_message, _listener, _tag);
	}

	/// <summary>
	/// Puts each button's text on its label and shows the popup; the chosen button comes back
	/// through ActionButtonClick.
	/// </summary>
	public void ShowActionPopup (List<string> _buttonList, csEventReceiver _listener, string _tag)
	{
		mActionListener = _listener;
		mActionTag = _tag;

		for (int i = 0; i < _buttonList.Count; i++) {
			mActionButtonLabels [i].text = _buttonList [i];
		}

		mActionPopup.SetActive (true);
	}

	/// <summary>
	/// Click on the action popup's button _index: hides the popup and gives the listener the
	/// index as "RESULT".
	/// </summary>
	public void ActionButtonClick (int _index)
	{
		mActionPopup.SetActive (false);

		Dictionary<string, string> tmpInfo = new Dictionary<string, string> ();
		tmpInfo.Add ("RESULT", _index.ToString ());
		mActionListener.Listener (mActionTag, tmpInfo);
	}

	/// <summary>
	/// Takes the map, the player's grid cell and the play time from save slot _index.
	/// </summary>
	public void LoadDataAndSetting (string _index)
	{
		csGameInfoController tmpInfo = GetComponent<csGameInfoController> ();
		Dictionary<string, string> tmpData = tmpInfo.GetSavedDataListInfo () [int.Parse (_index)];

		mCurrentMapString = tmpData ["NAME"];
		mPlayerObject.GetComponent<csCharacterController> ().mCurrentIndex = new Vector2 (float.Parse (tmpData ["X"]), float.Parse (tmpData ["Y"]));
		tmpInfo.mPlayTime = float.Parse (tmpData ["TIME"]);
	}
}
