using UnityEngine;

/// <summary>
/// Base of a map's event objects: takes the game's info and play controllers from
/// "PlayGameController" when it starts.
/// </summary>
public class csEventObjectBase : csEventReceiver
{
	public csGameInfoController mInfoController;
	public csPlayGameController mPlayController;

	void Start ()
	{
		CustomStart ();
	}

	public virtual void CustomStart ()
	{
		GameObject tmpObj = GameObject.Find ("PlayGameController");
		mInfoController = tmpObj.GetComponent<csGameInfoController> ();
		mPlayController = tmpObj.GetComponent<csPlayGameController> ();
	}
}
