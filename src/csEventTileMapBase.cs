using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tile map's event target: "EnableBlackCoverUnderUI" turns the black cover under the UI on.
/// </summary>
public class csEventTileMapBase : csEventReceiver
{
	public GameObject mBlackCoverUnderUI;

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);

		if (_tag == "EnableBlackCoverUnderUI") {
			mBlackCoverUnderUI.SetActive (true);
		}
	}
}
