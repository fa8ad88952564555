/*
 * Fills one row of the shop list from a CommodityCommonData. The data overload switches to the
 * full layout and shows the quality-colored name, the owned count or purchase-limit progress, the
 * VIP requirement, the hot mark, the full or discounted price and the description. It also records
 * whether the player can afford the item in the shelf's currency. The parameterless overload
 * switches to the empty layout and clears the data. The icon and buy handlers read the stored
 * data: gifts open GiftPopUpWindow or are bought one at a time by event, and other items open
 * ItemPopUpWindow or ShopPopUpWindow.
 */
using System;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UnityEngine;
using GameObj;
using UserInterface.Assistant;
using GameObj.Configs;
using GameObj.Assistant;


namespace UserInterface.Windows
{
    /// <summary>
    /// 竞技战场商店的listView的item模板
    /// </summary>
    [AddComponentMenu("ShadowFinger/UIElement/ShopListViewItemPvpTemplete")]
    public class ShopListViewItemPvpTemplete : UIDataSource
    {
        /// <summary>
        /// 有按键的素材页面
        /// </summary>
        [SerializeField]
        GameObject _fullGo = null;

        /// <summary>
        ///  按键灰掉的素材页面
        /// </summary>
        [SerializeField]
        GameObject _nullGo = null;

        /// <summary>
        /// item名称
        /// </summary>
        [SerializeField]
        UILabel _itemName = null;

        /// <summary>
        /// 物品持有数目
        /// </summary>
        [SerializeField]
        UILabel _ownCount = null;

        /// <summary>
        /// 购买按钮
        /// </summary>
        [SerializeField]
        GameObject _buyButton = null;

        /// <summary>
        /// 购买已达上限，置灰处理
        /// </summary>
        [SerializeField]
        GameObject _buyLabel = null;
         
        
        /// <summary>
        /// 商品是否为热销的父节点
        /// </summary>
        [SerializeField]
        GameObject _hotParent = null;
        

        /// <summary>
        /// _gridItem为在item页面查看物品信息的预制
        /// </summary>
        private UIGridItem _gridItem = null;

        /// <summary>
        /// 商品限制要素
        /// </summary>
        [SerializeField]
        LimitElement _limitElement = null;
        /// <summary>
        /// 原价金额要素
        /// </summary>
        [SerializeField]
        DefineMoneyElement _defMoneyElement = null;
        /// <summary>
        /// 折扣价金额要素
        /// </summary>
        [SerializeField]
        RebateMoneyElement _rebateMoneyElement = null;

        /// <summary>
        /// Serializable so its fields appear nested in the inspector.
        /// </summary>
        [Serializable]
        public class LimitElement
        {
            public GameObject _parentGo = null;//元素节点
            public UILabel _levelLabel = null;//等级
        }

        [Serializable]
        public class DefineMoneyElement
        {
            public GameObject _parentGo = null;//元素节点
            public UILabel _label = null;//原价
        }

        [Serializable]
        public class RebateMoneyElement
        {
            public GameObject _parentGo = null;   //元素节点
            public UILabel _defMonet = null;      //原价
            public UILabel _rebateMoney = null;   //折扣价
        }

        /// <summary>
        /// 物品描述
        /// </summary>
        [SerializeField]
        UILabel _descLabel = null;

        /// <summary>
        /// Null while the row is in the empty state; both click handlers return early on null.
        /// </summary>
        CommodityCommonData _curData = null;//当前数据
        /// <summary>
        /// Tracks affordability only and is set at the end of SetItemData; the purchase limit is
        /// shown instead by swapping the buy button and the greyed label.
        /// </summary>
        bool _canBuy = false;//是否能够购买
        sbyte _curShelfID = 0;//货架
        ItemDataBase _curItemBase = null;//物品基础类

        /// <summary>
        /// 传入的数据类型
        /// </summary>
        public void SetItemData(UIWindow win, sbyte shelfId, CommodityCommonData data)
        {
            // Each SetActive below is guarded by a check of the current state, so nothing is
            // toggled when it already matches.
            if (_nullGo.activeSelf)
            {
                _nullGo.SetActive(false);
            }
            if (!_fullGo.activeSelf)
            {
                _fullGo.SetActive(true);
            }

            _curData = data;
            _curShelfID = shelfId;
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            //名字
            var itemData = ItemCfgHelper.Instance.Get(data.class_id_);

            //物品名字
            _itemName.text = ColorCfgHelper.Instance.GetQualityColor(itemData.data.quality_) + itemData.data.name_.ToString() + "[-]";
            //拥有数量,根据类型不同进行判断
            int own = player.GetItemCount(data.class_id_);
            // Cleared only for limited gifts whose purchase count equals the limit; for example, 3
            // of 3 hides the buy button and shows the greyed label.
            bool isCanBuy = true;
            if (IsGift(data.class_id_))
            {
                // A limit type of 0 shows the plain owned count; other types show purchases
                // against buy_times_limit_, and a missing track counts as 0.
                if (data.buy_times_limit_type_ == 0)
                {
                    _ownCount.text = own.ToString();
                }
                else
                {
                    LocalPlayer mLocalPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                    PurchaseLimitData purLimit = mLocalPlayer.GetShopComponet().GetPurchaseTrack(data.class_id_);
                    if (purLimit == null)
                    {
                        _ownCount.text = "已购买：0 / "+ data.buy_times_limit_.ToString();
                    }
                    else
                    {
                        _ownCount.text = "已购买：" + purLimit.num_.ToString() + " / "+ data.buy_times_limit_.ToString();
                        if (purLimit.num_ == data.buy_times_limit_)
                        {
                            isCanBuy = false;
                        }
                    }
                }
            }
            else
            {
                _ownCount.text = own.ToString();
            }

            // The button and the greyed label are kept opposite: one is active exactly when the
            // other is not.
            if (_buyButton.activeSelf != isCanBuy)
            {
                _buyButton.SetActive(isCanBuy);
            }
            if (_buyLabel.activeSelf == isCanBuy)
            {
                _buyLabel.SetActive(!isCanBuy);
            }

            //显示物品
            _gridItem.SetWindow(win);
            // The created item is kept so the icon click can show it in a popup.
            _curItemBase = ItemFactory.CreateItem(data.class_id_, (int)data.count_, itemData.data.quality_);
            _gridItem.ShowItemInfo(_curItemBase, 9);

            //限制
            if (data.min_vip_ == 0)
            {
                if (_limitElement._parentGo.activeSelf)
                {
                    _limitElement._parentGo.SetActive(false);
                }
            }
            else
            {
                if (!_limitElement._parentGo.activeSelf)
                {
                    _limitElement._parentGo.SetActive(true);
                }
                _limitElement._levelLabel.text = "VIP " + data.min_vip_.ToString();
            }
            //是否为畅销品
            if (data.sale_status_ == (int)commoditySaleType.ITEM_SALE_HOT)
            {
                if (!_hotParent.gameObject.activeSelf)
                {
                    _hotParent.gameObject.SetActive(true);
                }
            }
            else
            {
                if (_hotParent.gameObject.activeSelf)
                {
                    _hotParent.gameObject.SetActive(false);
                }
            }

            //获取金钱  根据折扣不同进行不同的判断显示
            if (data.discount_ == 100)
            {
                if (_rebateMoneyElement._parentGo.activeSelf)
                {
                    _rebateMoneyElement._parentGo.SetActive(false);
                }
                if (!_defMoneyElement._parentGo.activeSelf)
                {
                    _defMoneyElement._parentGo.SetActive(true);
                }
                
                _defMoneyElement._label.text = data.price_.ToString("N").Replace(".00","");

                // Affordability is judged against what the shelf is paid in (GetPayCount).
                if (GetPayCount(player) >= data.price_)
                {
                    _canBuy = true;
                }
                else
                {                    
                    _canBuy = false;
                }
            }
            else
            {
                if (_defMoneyElement._parentGo.activeSelf)
                {
                    _defMoneyElement._parentGo.SetActive(false);
                }
                if (!_rebateMoneyElement._parentGo.activeSelf)
                {
                    _rebateMoneyElement._parentGo.SetActive(true);
                }
                _rebateMoneyElement._defMonet.text = data.price_.ToString("N").Replace(".00", "");
                // Rounds half up: a price of 150 at discount 85 gives 127.5, which is shown and
                // checked as 128.
                double rebateMoney = (data.price_ * data.discount_) / 100.0f;//四舍五入
                int iPrice = (int)(rebateMoney + 0.5);
                _rebateMoneyElement._rebateMoney.text = iPrice.ToString("N").Replace(".00", "");

                // The discounted price, not the original, is compared with the shelf currency
                // held.
                if (GetPayCount(player) >= iPrice)
                {
                    _canBuy = true;
                }
                else
                {                           
                    _canBuy = false;
                }
            }
            //描述
            _descLabel.text = itemData.data.tips_;
        }


        /// <summary>
        /// 传入的数据是null
        /// </summary>
        public void SetItemData()
        {
            // Only the data and layout are reset. Labels, prices and _canBuy from the previous
            // item remain but are hidden with the full layout, and the click handlers stop at the
            // null data.
            _curData = null;
          
            if (!_nullGo.activeSelf)
            {
                _nullGo.SetActive(true);
            }
            if (_fullGo.activeSelf)
            {
                _fullGo.SetActive(false);
            }
        }

        /// <summary>
        /// 初始化_girdItem(查看物品详情界面)
        /// </summary>
        private void InitGridItem(GameObject[] gos)
        {
            // Only the first object is used and wired to OnItemIconClick; an empty array leaves
            // _gridItem null.
            if (gos.Length > 0)
            {
                _gridItem = gos[0].gameObject.GetComponent<UIGridItem>();
                _gridItem.Solt = 1;
                _gridItem.onClickEvent += OnItemIconClick;
            }
        }

        /// <summary>
        /// 点击事件  弹出物品详情界面
        /// </summary>
        private void OnItemIconClick(int Solt)
        {    
            if (this._curData == null)
            {
                return;
            }

            if (IsGift(_curData.class_id_))
            {
                // Gifts open GiftPopUpWindow with only a close button; other items open
                // ItemPopUpWindow in the shop display view, both showing the item built in
                // SetItemData.
                UIManager.Show<GiftPopUpWindow>(new object[] { _curItemBase, GiftPopUpWindow.BUTTON_CLOSE });
            }
            else
            {
                UIManager.Show<ItemPopUpWindow>(new object[] { _curItemBase, (int)(ItemDisplayView.SHOP) });
            }
        }

        /// <summary>
        /// 点击购买   弹出购买确认框
        /// </summary>
        private void OnBuyClick(UIEventDispatcher sender)
        {
            if (this._curData == null)
            {
                return;
            }

            // An affordable gift is bought at once as a single unit through BUY_COMMODITY_BYITEM;
            // other items open ShopPopUpWindow with the shelf and data. Unaffordable rows show a
            // fly tip instead.
            if (this._canBuy)
            {
                if (IsGift(_curData.class_id_))
                {
                    byte count = 1;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY_BYITEM, _curShelfID, _curData.class_id_, count);
                }
                else
                {
                    UIManager.Show<ShopPopUpWindow>(new object[] { _curShelfID, this._curData });
                }
            }
            else
            {
                FlyTipsWindow.PushFlyTips("购买条件不满足.");
            }
        }

        /// <summary>
        /// 货架的货币持有数: the arena shelf is paid in its coins (PvpDataCfg's reward item), the
        /// hero shelves in 英雄魂石, the others in gold.
        /// </summary>
        private long GetPayCount(LocalPlayer player)
        {
            // SetItemData compares the returned holding with the original or discounted price, so
            // any shelf without a case here is priced against gold.
            switch (_curShelfID)
            {
                case (sbyte)GameCommon.ShelfID.PVP_SHELF:
                    return player.GetItemCount(PvpDataCfgHelper.Instance.reward_item_classid_);
                case (sbyte)GameCommon.ShelfID.HERO_ITEM:
                case (sbyte)GameCommon.ShelfID.HERO_COVENANT:
                    return player.GetItemCount(HeroShopWindow.HeroStoneClassID);
                default:
                    return player.FullPlayerData.gold_money_;
            }
        }

        /// <summary>
        /// 是不是礼包
        /// </summary>
        private bool IsGift(int classId)
        {
            var itemData = ItemCfgHelper.Instance.Get(_curData.class_id_);
            // A gift is a stuff-type item whose stuff class is the gift bag.
            if ((int)itemData.data.item_type_ == (int)ItemType.ITEM_TYPE_STUFF && itemData.data.stuff_class == (sbyte)StuffClass.STUFF_TYPE_GIFTBAG)
            {
                return true;
            }
            return false;
        }
    }
}
