/*
 * Fills one cell of the recharge shop list. FillData(data) shows one of two nested elements: the
 * month-card element when type_ is 1, otherwise the goods element. FillData() hides both, leaving
 * an empty cell. Each nested class holds its own inspector references and switches its node on or
 * off. The goods element also works out the bonus amount from the item's limited rewards and the
 * local player's recharge count for that item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using GameObj.Configs;
using GameObj;
using GameData;
using UserInterface.Basis;
using UserInterface.Data;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIElement/PayShopItemTemplete")]
	public sealed class PayShopItemTemplete : UIDataSource
	{
		[SerializeField]
		private MethodCardElement methodCardElement = null;
		[SerializeField]
		private ShopItemElement shopItemElement = null;
		
		/// <summary>
		/// Holds the row last filled, and is null after the empty overload.
		/// </summary>
		private RechargeCfgData curData = null;
		
		public void FillData(RechargeCfgData data)
		{
			curData = data;
			
			// type_ 1 means a month card; every other type is drawn as a goods item.
			if (data.type_ == 1)
			{
				shopItemElement.HideElement();
				methodCardElement.ShowElement(data);
			}
			else
			{
				methodCardElement.HideElement();
				shopItemElement.ShowElement(data);
			}

		}
		
		public void FillData()
		{
			curData = null;
			methodCardElement.HideElement();
			shopItemElement.HideElement();			
		}
		
		/// <summary>
		/// 充值卡
		/// </summary>
		[System.Serializable]
		[HideInInspector]
		private sealed class MethodCardElement
		{
			[SerializeField]
			private GameObject nodeGo = null;
			[SerializeField]
			private GameObject cardTexture_30 = null;
			[SerializeField]
			private GameObject cardTexture_90 = null;
			[SerializeField]
			private UILabel nameLabel = null;
			[SerializeField]
			private UILabel priceLabel = null;	
			
			public void ShowElement(RechargeCfgData data)
			{
				// With no node assigned, the card element does nothing; the goods element has no
				// such guard.
				if (nodeGo == null)
				{
					return;
				}
				if (!nodeGo.activeSelf)
				{
					nodeGo.SetActive(true);
				}
				// Only prices 30 and 90 have a card texture; any other price leaves both textures
				// as they were.
				if (data.price_ == 30)
				{
					if (!cardTexture_30.activeSelf)
					{
						cardTexture_30.SetActive(true);
					}
					if (cardTexture_90.activeSelf)
					{
						cardTexture_90.SetActive(false);
					}
				}
				else if (data.price_ == 90)
				{
					if (!cardTexture_90.activeSelf)
					{
						cardTexture_90.SetActive(true);
					}
					if (cardTexture_30.activeSelf)
					{
						cardTexture_30.SetActive(false);
					}
				}
				nameLabel.text = data.price_.ToString() + "元月卡" ;
				// Integer math truncates the discounted price: 30 at discount_ 80 gives 2400/100 =
				// 24, and 90 at 75 gives 6750/100 = 67.
				int price=data.price_*data.discount_/100;
				priceLabel.text = "￥" + price.ToString();
				
			}
			
			public void HideElement()
			{
				if (nodeGo == null)
				{
					return;
				}
				if (nodeGo.activeSelf)
				{
					nodeGo.SetActive(false);
				}
			}
			
		}

		/// <summary>
		/// 商品
		/// </summary>
		[System.Serializable]
		[HideInInspector]
		private sealed class ShopItemElement
		{
			[SerializeField]
			private GameObject nodeGo = null;
			[SerializeField]
			private GameObject giveGo = null;
			[SerializeField]
			private UILabel goldLabel = null;
			
			[SerializeField]
			private UILabel giveLable = null;
		
			[SerializeField]
			private UILabel priceLabel = null;
			
			public void ShowElement(RechargeCfgData data)
			{
				if (!nodeGo.activeSelf)
				{
					nodeGo.SetActive(true);
				}
				FullPlayerInfo fpData = DataProvider.LocalFullPlayerData;
				goldLabel.text = data.volume_.ToString();
                int price = data.price_ * data.discount_ / 100;
				priceLabel.text = price.ToString();
                short moneyRebate = 0;
                // Without limited rewards, the bonus is read from extra_data_ under key 4.
                if (data.limit_reward_ == null || (data.limit_reward_ != null && data.limit_reward_.Count == 0))
                {
                    data.extra_data_.TryGetValue((sbyte)4, out moneyRebate);
                }
                else
                {
                    // Expands each limited reward into time_ copies of its value. Example: {vaule_
                    // 100, time_ 2} and {vaule_ 50, time_ 1} give [100, 100, 50].
                    List<short> multiples = new List<short>();
                    for (int i = 0; i < data.limit_reward_.Count; i++)
                    {
                        for (int j = 0; j < data.limit_reward_[i].time_; j++)
                        {
                            multiples.Add(data.limit_reward_[i].vaule_);
                        }

                    }
                    short time = 0;
                    // The player's recharge count for this id picks the bonus. With the example
                    // list, counts 0 and 1 give 100, 2 gives 50, and 3 or more fall back to
                    // extra_data_ key 4.
                    fpData.recharge_time_.TryGetValue(data.id_, out time);
                    if (time == 0)
                    {
                        moneyRebate = multiples[0];
                    }
                    else if (time >= multiples.Count)
                    {
                        data.extra_data_.TryGetValue((sbyte)4, out moneyRebate);
                    }
                    else
                    {
                        moneyRebate = multiples[(int)time];
                    }
                }
    
				// A bonus of 0 hides the bonus node; any other value shows it with the amount.
				if (moneyRebate == 0)
				{
					if (giveGo.activeSelf)
					{
						giveGo.SetActive(false);
					}
				}
				else
				{
					if (!giveGo.activeSelf)
					{
						giveGo.SetActive(true);
					}
                    
					giveLable.text = moneyRebate.ToString();
				}
			}
			
			public void HideElement()
			{
				if (nodeGo.activeSelf)
				{
					nodeGo.SetActive(false);
				}
			}
			
		}
		
		
		
		
	}
	
	
}
