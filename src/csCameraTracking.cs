/*
 * Moves this camera rig toward a target object and eases the camera's orthographic size, calling
 * back a csEventReceiver when a requested move or resize completes. ChangeTarget and
 * ChangeCameraSize only set state, and Update does the work each frame while mTargetObject is set.
 * Both requests share one listener and tag, so a later request replaces the callback of an earlier
 * one. Animator triggers play the default and shake animations.
 */
using UnityEngine;

public class csCameraTracking : MonoBehaviour
{
	public GameObject		mTargetObject;		// 이동시킬 객체
	public float			mSpeed		=	1.0f;
	public GameObject		mCamera;
	public Camera			mTargetCamera;
	public Animator			mAnimator;
	public float			mSizeSpeed	=	1.0f;
	public float			mTimeSizeOffset	=	1.0f;
	public float 			mCurrentCameraSize	=	2.0f;
	public float			mMoveToSize	=	2.0f;
	public bool				mIsChanging;
	public bool				mIsSizeChanging;
	public csEventReceiver 	mListener;
	public string			mTag		=	string.Empty;
	// Use this for initialization
	void Start ()
	{
		mAnimator.SetTrigger ("default");
		mTargetCamera	=	mCamera.GetComponent<Camera>();
		// Size changes ease from this tracked value rather than rereading the camera each frame.
		mCurrentCameraSize	=	mTargetCamera.orthographicSize;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (mTargetObject != null) {
			if (mIsChanging) {
			
				// Moves at mSpeed units per second with z held at -10; at the default speed of 20
				// and a 0.02 s frame, the rig steps 0.4 units.
				Vector2 pos	=	Vector2.MoveTowards (new Vector2 (transform.position.x, transform.position.y), 
		                                             new Vector2 (mTargetObject.transform.position.x, mTargetObject.transform.position.y), 
				                                     Time.deltaTime * mSpeed
				                                     );
				transform.position	=	new Vector3 (pos.x, pos.y, -10);
			
				float distance	=	Vector2.Distance (transform.position, mTargetObject.transform.position);
				if (distance < 0.1f) {
					if (mListener != null) {
						// The listener and tag are cleared before the call so the callback can
						// start a new request without it being wiped afterward.
						csEventReceiver listener	=	mListener;
						string tag	=	mTag;
						mListener	=	null;
						mTag	=	string.Empty;
						listener.Listener (tag);
					}
				
					mIsChanging	=	false;
				}
			
			} else {
				// With no move in progress, the rig follows by covering 10% of the gap each frame,
				// so a gap of 10 becomes 9 and then 8.1.
				Vector2 pos	=	Vector2.Lerp (
				transform.position,
				mTargetObject.transform.position,
				0.1f
				);
				transform.position	=	new Vector3 (pos.x, pos.y, -10);
			}
			
			if (mIsSizeChanging) {

				float distance	=	Mathf.Abs (Mathf.Abs (mCurrentCameraSize) - Mathf.Abs (mMoveToSize));
				
				// A resize ends only when the size is within 0.01 of the goal and a listener is
				// set; with no listener, mIsSizeChanging stays true and the size keeps easing.
				if (distance < 0.01f && mListener != null) {
					csEventReceiver listener	=	mListener;
					string tag	=	mTag;
					mListener	=	null;
					mTag	=	string.Empty;
					listener.Listener (tag);
					mIsSizeChanging		=	false;

					return;
				}

					mCurrentCameraSize	=	Mathf.Lerp (
					                                 	mCurrentCameraSize,
					                                 	mMoveToSize,
					                               		Time.deltaTime * mSizeSpeed
					                                 	);
					mTargetCamera.orthographicSize	=	mCurrentCameraSize;
				
			}
		}
	}

	public void CameraPositionToTarget ()
	{
		transform.position	=	new Vector3 (mTargetObject.transform.position.x, mTargetObject.transform.position.y, -10);	
	}

	public void	ShakeAnimation ()
	{
		mAnimator.SetTrigger ("shake");
	}
	
	public void	ShakeAnimationWeak ()
	{
		mAnimator.SetTrigger ("shake_weak");
	}

	
	/// <summary>
	/// <para>=============================</para>
	/// <para>카메라 타겟을 변경.</para>
	/// <para>=============================</para>
	/// </summary>
	public void ChangeTarget (GameObject _target, float _speed = 20.0f, csEventReceiver _listener = null, string _tag = null)
	{
		mSpeed	=	_speed;
		mTargetObject	=	_target;
		mIsChanging		=	true;
		mListener		=	_listener;
		mTag	=	_tag;
	}
	
	/// <summary>
	/// <para>=============================</para>
	/// <para>카메라 크기 변경</para>
	/// <para>=============================</para>
	/// </summary>
	public void ChangeCameraSize (float _size, float _speed, csEventReceiver _listener = null, string _tag = "")
	{
		mIsSizeChanging	=	true;
		mMoveToSize		=	_size;
		mSizeSpeed		=	_speed;
		mListener		=	_listener;
		mTag			=	_tag;
	}

	public void SetOldMode (bool _enable)
	{
	}
}
