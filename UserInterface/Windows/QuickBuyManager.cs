/*
 * Lazily created singleton that opens quick-buy and shop flows. The three Show methods open
 * QuickBuyWindow with the BuyMissionInfoElement type and a short id, which that panel reads as a
 * recovery kind below 2 and as a mission id otherwise. ShowItemsNotEnough shows an OK/Cancel box
 * naming the item in its quality color; OK calls the optional handler with the item id and then
 * opens the shop on that item.
 */
using UnityEngine;
using GameCommon;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using UserInterface.Basis;

namespace UserInterface.Windows
{
	public sealed class QuickBuyManager
	{
		#region Properies

		static QuickBuyManager instance = null;
		public static QuickBuyManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new QuickBuyManager();
				}
				return instance;
			}
		}

		#endregion // Properties

		#region Methods

		public void ShowBuyPower()
		{
			UIManager.Show<QuickBuyWindow>(QuickBuyElementType.BuyMissionInfoElement, ((short)RecoveryEnum.RecoveryEnergy));         //打开购买体力的界面
		}

		public void ShowBuyEnergy()
		{
			UIManager.Show<QuickBuyWindow>(QuickBuyElementType.BuyMissionInfoElement, ((short)RecoveryEnum.RecoveryPower));       //打开购买耐力的界面
		}

		/// <summary>
		/// A mission id below 2 would be read by BuyMissionInfoElement as a recovery kind.
		/// </summary>
		public void ShowBuyMissionCount(short missionID)
		{
			UIManager.Show<QuickBuyWindow>(QuickBuyElementType.BuyMissionInfoElement, missionID);       //打开购买关卡次数的界面
		}

		public void ShowItemsNotEnough(int itemID, Param1Handler<int> handler = null)
		{
			ItemCfgDataHelper itemCfgData = ItemCfgHelper.Instance.Get(itemID);
			if (itemCfgData == null)
			{
				// An unknown item id only logs; no box is shown and the handler is never called.
				DebugHelper.Log ("物品配当表未找到对应物品：" + itemID);
				return;
			}

			// Handler added to the static OnOkEvent before the box opens, so it runs when OK is
			// pressed.
			MsgBoxWindow.OnOkEvent += (itemObject, itemData) =>
			{
				if (handler != null)
				{
					handler(itemID);
				}

				UIManager.Show<ShopWindow>(itemID);
			};

			string message = Localization.Get("ITEM_NOT_ENOUHT_MSG");
			string itemName = ColorCfgHelper.Instance.GetQualityColor((short)itemCfgData.data.quality_) +  itemCfgData.data.name_ + "[-]";

			MsgBoxInfo boxInfo = new MsgBoxInfo();
			boxInfo.title = "ITEM_NOT_ENOUHT_TITLE";
			boxInfo.message = message.Replace("{0}", itemName);
			boxInfo.ok = "MsgBox_Ok";
			boxInfo.cancel = "MsgBox_Cancel";
			boxInfo.type = MsgBoxInfo.ButtonType.OkCancel;
			MsgBoxWindow.Show ("HOkCanel", "Warning", boxInfo);
		}
		#endregion // Methods
	}
}
