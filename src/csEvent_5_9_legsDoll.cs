using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 5층 9실 - 레그스 돌
/// </summary>
public class csEvent_5_9_legsDoll : csEventObjectBase
{

	// 다리 인형 오브젝트
	public GameObject mLegsDoll;

	public csEvent_5_9_legsDoll ()
	{
	}

	public override void CustomStart ()
	{
		base.CustomStart ();
	}

	// 이벤트 리스너
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null )
		{
		    if(_tag == "ACTION")
			{
				// 인형 다리 아이템 있는지 확인
				string isGetLegsDoll_5_9 = mInfoController.GetStringData("Get_Item_LegsDoll_5_9");

				// An empty stored value means the legs were never taken; once "Y" is saved on
				// confirm, touching the object does nothing.
				if(isGetLegsDoll_5_9 == string.Empty)
				{
					AudioController.Play( "sound_1_38_doll" );
                	mPlayController.ShowMessagePopup( LO.String( "text_5_6_1" ), this, "AskGet" );		
				}
				
			}
			else if(_tag == "AskGet")
			{
			    List<string> l_btnList = new List<string>();
				l_btnList.Add( LO.SysString("sys_event_confirmation") );//확인
                l_btnList.Add( LO.SysString("sys_event_nothing") );//안받는다

                // The chosen button comes back to this listener under the "Get" tag.
                mPlayController.ShowActionPopup( l_btnList, this, "Get" );
			}
			else if(_tag == "Get")
			{
				// The popup returns the chosen button index as a string; "0" is the first button
				// added in AskGet (confirm), so any other value means the player declined and
				// nothing changes.
				string l_result = _info["RESULT"];
				if( l_result == "0" )
				{
					// 오브젝트 비활성화
					mLegsDoll.SetActive(false);

					// 아이템 획득 체크 아이템 효과 발동 방지
					mInfoController.SetStringData("Get_Item_LegsDoll_5_9", "Y");

					// 아이템 획득
					mInfoController.AddItemCount("item_5_6_doll_legs", "1");

					// 아이템 사용을 못하게 처리
					mInfoController.SetItemDiable("item_5_6_doll_legs");

					// 현재나온 인형 카운트 확인
					string getCount = mInfoController.GetStringData("DollCount");

					// 카운팅 추가
					getCount += "Y";

					// 바뀐 카운팅 저장
					mInfoController.SetStringData("DollCount", getCount);
				}
			}
		}
}
