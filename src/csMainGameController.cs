using UnityEngine;

/// <summary>
/// Controller of the title screen.
/// </summary>
public class csMainGameController : MonoBehaviour
{
	/// <summary>
	/// Remembers the chosen slot for the play scene's controller, then loads the play level.
	/// </summary>
	public void LoadDataForIndex (string _index)
	{
		PlayerPrefs.SetString ("LoadIndex", _index);
		Application.LoadLevel ("PlayGame");
	}
}
