using UnityEngine;

/// <summary>
/// Animation event target that forwards "EnableBlackCoverUnderUI" to the tile controller with no
/// argument.
/// </summary>
public class csAnimationFunction : MonoBehaviour
{
	public csEventTileMapBase	mTileController;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void	EnableBlackCoverUnderUI ()
	{
		mTileController.Listener ("EnableBlackCoverUnderUI", null);
	}
}
