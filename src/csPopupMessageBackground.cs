using UnityEngine;

public class csPopupMessageBackground : MonoBehaviour
{
	public csPopupMessage mMessageController;

	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Forwards the background's animation-done event to the popup that owns it; mMessageController
	/// must be assigned.
	/// </summary>
	public void StartAnimationDone()
	{
		mMessageController.StartAnimationDone ();
	}
}
