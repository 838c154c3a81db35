using UnityEngine;
/// <summary>
/// <para>===================================</para>
/// <para>애니메이션에서 이벤트를 작동시키는 클래스.</para>
/// <para>===================================</para>
/// </summary>
public class csAnimationReceiver : MonoBehaviour
{
	///<summary>애니메이션 이벤트를 받는 리스너입니다.</summary>
	public csEventReceiver 	mListener;
	///<summary>애니메이션 이벤트의 태그를 정해주는 변수입니다.</summary>
	public string			mTag		=	string.Empty;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	///<summary>애니메이션 이벤트를 실행합니다.</summary>
	public void AnimationEventType ()
	{
		// The listener is optional; with none set, the animation event is ignored.
		if (mListener != null) {
			mListener.Listener	(mTag);
		}
	}
}
