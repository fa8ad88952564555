/*
 * Window hosting the quick-buy panels. OnPrepared collects each QuickBuyElementBase under
 * elementParent, inactive ones included, into a map keyed by quickBuyType; for a repeated type the
 * first stays and a warning is logged. OnRefresh reads the type from the first request entry and
 * hands the whole array to that panel. SetBuyPowerPrice forwards a price reply to the
 * BuyMissionInfoElement panel.
 */
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface.Basis;
using GameObj.Configs;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/QuickBuyWindow")]
	public class QuickBuyWindow : UIWindow
	{
		#region Properties

		[SerializeField]
		GameObject elementParent = null;        //快捷购买子界面的父节点

		Map<QuickBuyElementType, QuickBuyElementBase> elementMaps = new Map<QuickBuyElementType, QuickBuyElementBase>();

		#endregion // Properties

		#region Methods

		#region System

		protected override bool OnPrepared()
		{
			InitQuickBuyElement();
			return base.OnPrepared();
		}

		protected override bool OnInitialized()
		{
			return base.OnInitialized();
		}

		protected override void OnRefresh()
		{
			// A null or empty request skips the refresh, base.OnRefresh included.
			if (requestDataArray == null ||
				(requestDataArray != null && requestDataArray.Length == 0))
			{
				return;
			}

			QuickBuyElementType elementType = (QuickBuyElementType)requestDataArray[0];
			elementMaps[elementType].FillData(requestDataArray);

			base.OnRefresh();
		}

		protected override void OnPostShow()
		{
			base.OnPostShow();
		}

		protected override void OnPostHide()
		{
			base.OnPostHide();
		}

		#endregion

		#region Function

		void InitQuickBuyElement()
		{
			if (elementParent == null)
			{
				return;
			}

			// The true argument includes inactive children, so hidden panels are registered too.
			QuickBuyElementBase[] elementArray = elementParent.GetComponentsInChildren<QuickBuyElementBase>(true);

			for (int i = 0; i < elementArray.Length; i++)
			{
				if (elementMaps.ContainsKey(elementArray[i].quickBuyType))
				{
					DebugHelper.LogWarning ("快捷购买预置初始化出错，出现相同类型的 quickBuyType");
				}
				else
				{
					elementMaps.Add(elementArray[i].quickBuyType, elementArray[i]);
				}
			}
		}


		//设置购买精力的价格
		public void SetBuyPowerPrice(int price)
		{
			elementMaps[QuickBuyElementType.BuyMissionInfoElement].SetPrice(price);
		}

		#endregion // Function

		#endregion // Methods
	}
}
