/*
 * Shows one item slot that holds either an empty placeholder or an item's icon, tips,
 * quality-coloured name, count, type sprite and a function button. SetItemInfo fills hidden
 * serialized text and colour fields and then calls RefreshDataBinders. OnDuplicateEnd binds the
 * icon's UIGridItem to StorePackWindow and hooks its click, and SetItemInfo calls that icon for
 * any non-null item, so the binding has to come first. Icon clicks are passed on through
 * ClickItemIconEvent as the guid of the item last shown.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using CoreSystem.Basis;
using GameObj.Assistant;
using System.Collections.Generic;
using UserInterface.Windows;
using UserInterface.Data;
using UserInterface.Events;
using GameObj.Configs;

namespace UserInterface.Windows
{


    [AddComponentMenu("SylaNo/UIElement/ItemTemplate")]
    public class ItemTemplate : UIDataSource
    {
        #region  Inspector参数

        [SerializeField]
        private GameObject funBtn = null;

        [SerializeField]
        private UISprite itemType = null;

        /// <summary>
        /// Index 0 is the filled view and index 1 is the empty view, so SetItemInfo needs at least
        /// two entries.
        /// </summary>
        [SerializeField]
        private List<GameObject> showType = new List<GameObject>();

        /// <summary>
        /// The hidden tips, name, count, colour and trigger fields below are written by SetItemInfo
        /// just before RefreshDataBinders runs.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected string itemTips = string.Empty;

        [HideInInspector]
        [SerializeField]
        protected string itemName = string.Empty;

        [HideInInspector]
        [SerializeField]
        protected string itemCount = string.Empty;

        [HideInInspector]
        [SerializeField]
        protected Color btnColor = Color.white;

        [SerializeField]
        [HideInInspector]
        protected bool isTrigger = true;

        #endregion

        UIGridItem itemIcon = null;

        /// <summary>
        /// -1 means no item has been shown yet, and ClickItem raises nothing while it holds that
        /// value. A null item does not reset it.
        /// </summary>
        long itemGuid = -1;


        public event Param1Handler<long> ClickItemIconEvent;


        public long ItemGuid
        {
            get { return itemGuid; }
        }




        /// <summary>
        /// A null item only swaps to the empty view, so the text fields and itemGuid keep whatever
        /// the last item set.
        /// </summary>
        public void SetItemInfo(ItemDataBase itemdata)
        {
            if (itemdata == null)
            {
                showType[0].SetActive(false);
                showType[1].SetActive(true);
            }
            else
            {
                showType[0].SetActive(true);
                showType[1].SetActive(false);

                itemIcon.ShowItemInfo(itemdata);
                GameObj.Configs.ItemCfgDataHelper itemCfg = ItemCfgHelper.Instance.Get(itemdata.class_id_);

                itemTips = itemCfg.data.tips_;
                // The colour string for the quality comes first, followed by the configured name.
                itemName = ColorCfgHelper.Instance.GetQualityColor(itemCfg.data.quality_) + itemCfg.data.name_;
                itemCount = itemdata.count_.ToString();

                // Stuff class 0 gives "T_UI_Text_51" and class 1 gives "T_UI_Text_52", while class
                // 2 is sent to "T_UI_Text_51" as well.
                if (itemCfg.data.stuff_class != 2)
                {
                    itemType.spriteName = "T_UI_Text_5" + (itemCfg.data.stuff_class + 1);
                }
                else
                {
                    itemType.spriteName = "T_UI_Text_51";
                }

                #region  按钮 处理
                // A config event string of "0" means the item has no function, so the button is
                // hidden.
                if (itemCfg.data.events_str_ == "0")
                {
                    funBtn.SetActive(false);
                }
                else
                {
                    funBtn.SetActive(true);
                    // Whether the local player can use the item sets both the button colour (white
                    // or gray) and isTrigger.
                    bool isUsed = DataProvider.SceneObjProvider.GetRealLocalPlayer().CheckUseItem((sbyte)0, itemdata.guid_);
                    if (isUsed)
                    {
                        btnColor = Color.white;
                    }
                    else
                    {
                        btnColor = Color.gray;
                    }
                    isTrigger = isUsed;
                }
                #endregion

                itemGuid = itemdata.guid_;
                // Runs after itemGuid and every text field have been assigned.
                RefreshDataBinders();

            }

        }

        /// <summary>
        /// Returns the function button's transform, or null when none is assigned in the inspector.
        /// </summary>
        public Transform GetFunBtn(bool flag)
        {
            if (funBtn != null)
            {
                return funBtn.transform;
            }

            return null;
        }

        /// <summary>
        /// Skips entries that are not GameObjects or that have no UIGridItem. Each remaining entry
        /// is bound to StorePackWindow with Solt 1 and the click handler, and itemIcon ends up as
        /// the last one of them.
        /// </summary>
        void OnDuplicateEnd(UnityEngine.Object[] items)
        {
            if (items == null)
            {
                return;
            }


            UIWindow window = UIManager.Window<StorePackWindow>();

            for (int i = 0; i < items.Length; i++)
            {
                GameObject gImage = items[i] as GameObject;
                if (gImage == null)
                {
                    continue;
                }
                UIGridItem component = gImage.GetComponent<UIGridItem>();
                if (component == null)
                {
                    continue;
                }
                component.SetWindow(window);
                this.itemIcon = component;

                itemIcon.Solt = 1;
                itemIcon.onClickEvent += ClickItem;
                
            }
        }

        /// <summary>
        /// The clicked index is ignored, and only the stored item guid is passed on.
        /// </summary>
        void ClickItem(int index)
        {
            if (ClickItemIconEvent != null && itemGuid != -1)
            {
                ClickItemIconEvent(itemGuid);
            }
        }

    }

}
