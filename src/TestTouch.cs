/*
 * Counts touches that begin over a 2D collider and shows the total on a label.
 */
using UnityEngine;

public class TestTouch : MonoBehaviour
{
	public UILabel	CountLabel;
	public Camera	mCamera;
	int mCount	=	0;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.touchCount > 0)
		{
			int iTouchNum = Input.touchCount;
			for (int i = 0; i < iTouchNum; i++)
			{
				if (Input.GetTouch (i).phase == TouchPhase.Began)
				{
					Touch touch		=	Input.GetTouch (i);
	
					Vector3 vec3	=	mCamera.ScreenToWorldPoint (touch.position);
	
					// A zero-length raycast reports only a collider that contains the touched
					// world point, and the hit converts to true when one is found.
					RaycastHit2D hit = Physics2D.Raycast (vec3, Vector2.zero);
					
					if (hit != false) {
						mCount++;
					}
				}
			}
		}

		CountLabel.text	=	mCount.ToString ();
	}



}
