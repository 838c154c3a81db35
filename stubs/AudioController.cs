// Stand-in for the AudioController sound plug-in: no sound is played, its name is logged.
using UnityEngine;

public class AudioController
{
	public static void Play (string _audioID)
	{
		Debug.Log ("AudioController.Play " + _audioID);
	}
}
