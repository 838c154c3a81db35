using UnityEngine;

/// <summary>
/// Makes game objects from the prefabs that Resources holds.
/// </summary>
public class csGameObjectManager
{
	private static csGameObjectManager mInstance = new csGameObjectManager ();

	public static csGameObjectManager GetInstance ()
	{
		return mInstance;
	}

	public GameObject GetGameObjectFromPrefabString (string _name)
	{
		return (GameObject)Object.Instantiate (Resources.Load (_name));
	}
}
