using UnityEngine;

/// <summary>
/// Message popup: its text shows once the opening animation ends; a click hides it and calls
/// its listener with its tag.
/// </summary>
public class csPopupMessage : MonoBehaviour
{
	public UILabel mMessageLabel;

	private string mMessage = string.Empty;
	private csEventReceiver mListener;
	private string mTag = string.Empty;

	public void ShowMessage (string _message, csEventReceiver _listener, string _tag)
	{
		mMessage = _message;
		mListener = _listener;
		mTag = _tag;
		mMessageLabel.text = string.Empty;
		gameObject.SetActive (true);
	}

	public void StartAnimationDone ()
	{
		mMessageLabel.text = mMessage;
	}

	void OnClick ()
	{
		gameObject.SetActive (false);
		mListener.Listener (mTag);
	}
}
