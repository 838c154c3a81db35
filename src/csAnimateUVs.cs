using UnityEngine;

/// <summary>
/// Scrolls this renderer's texture and draws it on the "Foreground" sorting layer.
/// </summary>
public class csAnimateUVs : MonoBehaviour
{
	public float	mSpeed;
	// Use this for initialization
	void Start ()
	{
			GetComponent<Renderer>().sortingLayerName = "Foreground";
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Offset grows with elapsed time on both axes, scrolling the texture diagonally; reading
		// material creates a per-renderer material instance.
		GetComponent<Renderer>().material.mainTextureOffset	=	new Vector2 (Time.time * mSpeed, Time.time * mSpeed);
	}
}
