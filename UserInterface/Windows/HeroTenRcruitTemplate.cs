/*
 * Runs the ten-recruit popup. Its button branches on the recruit window's selected tab: on tab 0
 * it raises RECRUIT_TEST when recruiting is allowed and shows a tip otherwise. On any other tab it
 * repeats a ten-draw in the mode that RecruitNewTemplate last stored in temp_id. Leaving undoes
 * the lock that RecruitNewTemplate set up.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj.Configs;
using UserInterface.Controls;
using UserInterface;
using UserInterface.Events;
using GameObj;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIElement/HeroTenRcruitTemplate")]
	public class HeroTenRcruitTemplate : UIDataSource
	{
		private enum RECRUIT_TYPE
		{
			FREE = 0,//免费
			COST = 1,//消耗
		};

		public GameObject show_object = null;
		[HideInInspector]
		public List<ServantEmployOutData> servant_list = null;
		public UIWindow curWin = null;

		public void ShowTemplate()
		{
			show_object.SetActive(true);
		}
		public void HideTemplate()
		{
			show_object.SetActive(false);
		}
		
		
		private void OnTenRcurit(UIEventDispatcher sender)
		{
			if(UIManager.Window<RecruitWindow>().tabControl.selectIndex ==0)
			{//招贤
				if(UIManager.Window<RecruitWindow>().isRecruitAllow(0))
				{
					UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_TEST, (byte)0, (byte)UIManager.Window<RecruitWindow>().GetRecruitCostType(0));
				}
				else
				{
					FlyTipsWindow.PushFlyTips("美酒不足");
				}
			}
			else
			{
				// temp_id is written by RecruitNewTemplate.OnPressTen before its own ten-draw, so
				// this repeats that same mode (1 free, 2 to 4 paid) with a count of 10.
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_SOUL_ONE, (sbyte)RecruitNewTemplate.temp_id, (sbyte)10);
			}
		}
		/// <summary>
		/// Clears the gray mask shown by RecruitNewTemplate.OnEnterNext and re-enables the buttons
		/// that OnPressSingle and OnPressTen disabled, then hides the popup.
		/// </summary>
		private void OnLeave(UIEventDispatcher sender)
		{
			UIManager.Window<RecruitWindow>().gray_mask.SetActive(false);
			UIManager.Window<RecruitWindow>().newTemplatePart._btn_ctrl_1.Disabled = false;
			UIManager.Window<RecruitWindow>().newTemplatePart._btn_ctrl_2.Disabled = false;
			HideTemplate();
		}
	}
}
