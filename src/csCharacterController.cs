using UnityEngine;

/// <summary>
/// The player's character; mCurrentIndex is its cell on the map's grid.
/// </summary>
public class csCharacterController : MonoBehaviour
{
	public Vector2 mCurrentIndex;
}
