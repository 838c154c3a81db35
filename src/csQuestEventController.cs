using UnityEngine;

/// <summary>
/// Empty hook component; Test, Start and Update do nothing, so attaching it has no effect.
/// </summary>
public class csQuestEventController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	public void Test()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}


}
