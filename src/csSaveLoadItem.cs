/*
 * Each row reports a click to mControllerListener only while mEnableState is true, sending its
 * mCurrentIndex as "INDEX" under the tag "ButtonActionState".
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One slot of the save/load list (the LoadListItem prefab's script).
/// </summary>
public class csSaveLoadItem : MonoBehaviour
{
	public csEventReceiver mControllerListener;
	public string mCurrentIndex = string.Empty;
	public UILabel mTitleLabel;
	public UILabel mPositionLabel;
	public UILabel mTimeLabel;
	public UISprite mCharaterSprite;
	public UISprite mButtonSprite;
	public bool mEnableState = true;

	void OnClick ()
	{
		// A disabled row ignores clicks. An enabled row needs mControllerListener set before it is
		// clicked.
		if (mEnableState) {
			Dictionary<string, string> tmpInfo = new Dictionary<string, string> ();
			tmpInfo.Add ("INDEX", mCurrentIndex);
			mControllerListener.Listener ("ButtonActionState", tmpInfo);
		}
	}
}
