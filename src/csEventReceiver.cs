using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of every event target: receives a tag and optional info, and by itself does nothing.
/// </summary>
public class csEventReceiver : MonoBehaviour
{
	public virtual void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
	}
}
