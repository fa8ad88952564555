/*
 * Collects the servant, talent and equipment config entries that also have an entry in the
 * matching fate table, sorts them, and splits each kind into groups: servants by job, talents by
 * activation type, equipment by position. The tab index picks the kind (0 servants, 1 talents, 2
 * equipment), and the button index picks either the flat list (button 0) or the group keyed button
 * minus one. RefreshData sizes both list views and scrolls to a requested item. FillData and
 * FillBtnData are the binders the list views call for each visible entry, and they read the same
 * tab and button state. SelectItem turns a clicked index back into a fate entry and opens a popup
 * for it; Init fills all lists from OnInitialized, before any OnPreShow.
 */
using CoreSystem;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon;
using GameData;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    using System;
    using UnityEngine;
    using System.Collections.Generic;
    using GameObj;

    [AddComponentMenu("SylaNo/UIWindows/AtlasHandBookWindow")]
    public class AtlasHandBookWindow : UIWindow
    {
        [SerializeField]
        private UIListView item_UIListView = null;
        [SerializeField]
        private UIListView btn_UIListView = null;
        [SerializeField]
        private UITabControl m_UITabControl = null;

        /// <summary>
        /// Servants whose class_id_ is a key of the servant fate table, sorted by Init; this is the
        /// list shown when button 0 is selected.
        /// </summary>
        private List<ServantAttrCfg> servantsAll = new List<ServantAttrCfg>();
        private List<EquipCfgData> equipsAll = new List<EquipCfgData>();
        private List<TalentCfgData> talentsAll = new List<TalentCfgData>();

        /// <summary>
        /// Servant groups keyed by job_, filled after sorting so each group keeps the sorted order.
        /// Button n reads key n-1, so buttons reach only groups whose keys run from 0 to Count-1.
        /// </summary>
        private Map<sbyte, List<ServantAttrCfg>> servantPartArray = new Map<sbyte, List<ServantAttrCfg>>();
        /// <summary>
        /// Equipment groups keyed by equip_pos_, read the same way as the servant groups (button n
        /// reads key n-1).
        /// </summary>
        private Map<sbyte, List<EquipCfgData>> equipPartArray = new Map<sbyte, List<EquipCfgData>>();
        /// <summary>
        /// Talent groups: key 0 holds talents whose attr_type_ is -1, and key 1 holds every other
        /// talent, so there are at most two groups.
        /// </summary>
        private Map<sbyte, List<TalentCfgData>> talentPartArray = new Map<sbyte, List<TalentCfgData>>();
        
        //筛选标记
        private int selectBtnIndex = 0;

        public AtlasHandBookWindow()
        {

        }
        
        /// <summary>
        /// Hooks the item and button list views to this window's select and bind callbacks, then
        /// builds the data lists that those callbacks index into.
        /// </summary>
        protected override bool OnInitialized()
        {
            if (item_UIListView != null)
            {
                item_UIListView.selectItemEvent += this.SelectItem;
                item_UIListView.dataBinder += this.FillData;
            }
            if (btn_UIListView != null)
            {
                btn_UIListView.selectItemEvent += this.SelectBtnItem;
                btn_UIListView.dataBinder += this.FillBtnData;
            }
            Init();
            return base.OnInitialized();
        }

        /// <summary>
        /// Unhooks the callbacks added in OnInitialized.
        /// </summary>
        protected override void OnShutdown()
        {
            item_UIListView.selectItemEvent -= this.SelectItem;
            if (item_UIListView.dataBinder != null)
            {
                item_UIListView.dataBinder -= this.FillData;
            }
            btn_UIListView.selectItemEvent -= this.SelectBtnItem;
            if (btn_UIListView.dataBinder != null)
            {
                btn_UIListView.dataBinder -= this.FillBtnData;
            }
            base.OnShutdown();
        }
        
        /// <summary>
        /// On a rollback the previous tab, button and scroll state are kept as they were. Otherwise
        /// the rollback history is cleared and the request array is read: one value gives the tab;
        /// two give the tab and button; four give the tab, button, item id and popup flag. Any
        /// other length keeps 0, 0, 0 and UnOpen.
        /// </summary>
        protected override void OnPreShow()
        {
            if (!UIManager.IsRollback(this))
            {
                UIManager.ClearRollback();

                int m_TabIndex = 0;
                int m_BtnIndex = 0;
                int m_ItemID = 0;
                OpenAtlasHandBookPopupWindowType open = OpenAtlasHandBookPopupWindowType.UnOpen;
                if (this.requestDataArray != null)
                {
                    if (this.requestDataArray.Length == 1)
                    {
                        m_TabIndex = Convert.ToInt32(this.requestDataArray[0]);
                    }
                    else if (this.requestDataArray.Length == 2)
                    {
                        m_TabIndex = Convert.ToInt32(this.requestDataArray[0]);
                        m_BtnIndex = Convert.ToInt32(this.requestDataArray[1]);
                    }
                    else if (this.requestDataArray.Length == 4)
                    {
                        m_TabIndex = Convert.ToInt32(this.requestDataArray[0]);
                        m_BtnIndex = Convert.ToInt32(this.requestDataArray[1]);
                        m_ItemID = Convert.ToInt32(this.requestDataArray[2]);
                        // The fourth value is unboxed directly rather than passed through
                        // Convert.ToInt32, so it must be a boxed int, or the cast throws.
                        open = (OpenAtlasHandBookPopupWindowType)(int)this.requestDataArray[3];
                    }
                }

                // The tab index is set before RefreshData because RefreshData and the binders it
                // triggers read m_UITabControl.selectIndex.
                m_UITabControl.selectIndex = m_TabIndex;
                this.selectBtnIndex = m_BtnIndex;

                RefreshData(m_UITabControl.selectIndex, this.selectBtnIndex, m_ItemID, open);
            }

            base.OnPreShow();
        }

        /// <summary>
        /// Builds the flat lists by keeping each config entry whose id is a key in its fate table,
        /// sorts them, and then splits them into the part maps.
        /// </summary>
        private void Init()
        {
            equipsAll.Clear();
            talentsAll.Clear();
            servantsAll.Clear();

            var equipData = (EquipCfg)GameObj.Configs.EquipCfgHelper.Instance;
            var talentData = (TalentCfg)GameObj.Configs.TalentCfgHelper.Instance;
            var servantsData = (ServantCfg)GameObj.Configs.ServantCfgHelper.Instance;
            var servantFateData = (AtlasHandBookFateCfgData)GameObj.Configs.AtlasFateCfgDataHelper.Instance;
            Map<int, EquipCfgData> equipDatas = equipData.datas_;
            Map<int, TalentCfgData> talentDatas = talentData.talent_;
            Map<short, ServantAttrCfg> servantsDatas = servantsData.attr_base_cfgs_;
            Map<int, AtlasHandBookFate> servantFateDatas = servantFateData.data_[((sbyte)AtlasHandBookFateType.ServantFate)];
            Map<int, AtlasHandBookFate> talentFateDatas = servantFateData.data_[((sbyte)AtlasHandBookFateType.TalentFate)];
            Map<int, AtlasHandBookFate> equipFateDatas = servantFateData.data_[((sbyte)AtlasHandBookFateType.equipadjustCfgFate)];

            // For each servant, the whole servant fate table is scanned until a key equals
            // class_id_; the break adds each servant at most once.
            servantsDatas.Begin();
            while (servantsDatas.Next())
            {
                servantFateDatas.Begin();
                while (servantFateDatas.Next())
                {
                    if (servantsDatas.Value.class_id_ == servantFateDatas.Key)
                    {
                        servantsAll.Add(servantsDatas.Value);
                        break;
                    }
                }
            }
            equipDatas.Begin();
            while (equipDatas.Next())
            {
                equipFateDatas.Begin();
                while (equipFateDatas.Next())
                {
                    if (equipDatas.Value.class_id_ == equipFateDatas.Key)
                    {
                        equipsAll.Add(equipDatas.Value);
                        break;
                    }
                }
            }
            talentDatas.Begin();
            while (talentDatas.Next())
            {
                talentFateDatas.Begin();
                while (talentFateDatas.Next())
                {
                    if (talentDatas.Value.id_ == talentFateDatas.Key)
                    {
                        talentsAll.Add(talentDatas.Value);
                        break;
                    }
                }
            }
            // Servants are sorted by quality_ from high to low, then by class_id_ from low to
            // high. For example, quality 5 comes before quality 3, and at equal quality class 10
            // comes before class 12.
            servantsAll.Sort((a, b) =>
            {
                int qualitycompare = b.quality_.CompareTo(a.quality_);
                int jobCompare = a.class_id_.CompareTo(b.class_id_);
                if (qualitycompare != 0) return qualitycompare;
                if (jobCompare != 0) return jobCompare;
                return 0;
            });
            // Equipment is sorted by default_quality_ from high to low, then by equip_pos_
            // ascending, then by class_id_ ascending.
            equipsAll.Sort((a, b) =>
            {
                int qualitycompare = b.default_quality_.CompareTo(a.default_quality_);
                int typecompare = a.equip_pos_.CompareTo(b.equip_pos_);
                int qualitys = a.class_id_.CompareTo(b.class_id_);
                if (qualitycompare != 0) return qualitycompare;
                if (typecompare != 0) return typecompare;
                if (qualitys != 0) return qualitys;
                return 0;
            });
            // Talents are sorted by quality_ from high to low, then by id_ ascending.
            talentsAll.Sort((a, b) =>
            {
                int qualitycompare = b.quality_.CompareTo(a.quality_);
                int ids = a.id_.CompareTo(b.id_);
                if (qualitycompare != 0) return qualitycompare;
                if (ids != 0) return ids;
                return 0;
            });

            // Grouping is done after sorting, so each group lists its entries in the same relative
            // order as the flat list.
            for (int i = 0; i < servantsAll.Count; i++)
            {
                if (servantPartArray.ContainsKey(servantsAll[i].job_))
                {
                    servantPartArray[servantsAll[i].job_].Add(servantsAll[i]);
                }
                else
                {
                    servantPartArray[servantsAll[i].job_] = new List<ServantAttrCfg>();
                    servantPartArray[servantsAll[i].job_].Add(servantsAll[i]);
                }
            }
            for (int i = 0; i < equipsAll.Count; i++)
            {
                if (equipPartArray.ContainsKey(equipsAll[i].equip_pos_))
                {
                    equipPartArray[equipsAll[i].equip_pos_].Add(equipsAll[i]);
                }
                else
                {
                    equipPartArray[equipsAll[i].equip_pos_] = new List<EquipCfgData>();
                    equipPartArray[equipsAll[i].equip_pos_].Add(equipsAll[i]);
                }
            }
            //天赋 发/被动
            for (int i = 0; i < talentsAll.Count; i++)
            {
                if (talentsAll[i].attr_type_ == -1)  //发动
                {
                    if (talentPartArray.ContainsKey(0))
                    {
                        talentPartArray[0].Add(talentsAll[i]);
                    }
                    else
                    {
                        talentPartArray[0] = new List<TalentCfgData>();
                        talentPartArray[0].Add(talentsAll[i]);
                    }
                }
                else
                {
                    if (talentPartArray.ContainsKey(1))
                    {
                        talentPartArray[1].Add(talentsAll[i]);
                    }
                    else
                    {
                        talentPartArray[1] = new List<TalentCfgData>();
                        talentPartArray[1].Add(talentsAll[i]);
                    }
                }
            }
        }
        
        /// <summary>
        /// Redraws the button list with one entry per group plus the leading "all" button, with the
        /// highlight on btnIndex. It then finds itemID in the list the button selects and scrolls
        /// the item list to the start of that item's row. If itemID is not found (SelectBtnIndex
        /// and OnTabChange pass -1), itemIndex stays 0 and the list starts at the top.
        /// </summary>
        private void RefreshData(int tabIndex, int btnIndex, int itemID, OpenAtlasHandBookPopupWindowType opentype)
        {
            int itemIndex = 0;
            int pos = 0;
            if (tabIndex == 0)
            {
                btn_UIListView.Refresh(btnIndex, servantPartArray.Count + 1);
                if (btnIndex == 0)
                {
                    for (int i = 0; i < servantsAll.Count; i++)
                    {
                        if (servantsAll[i].class_id_ == (short)itemID)
                        {
                            itemIndex = i;
                            break;
                        }
                    }
                    // Rounds down to the first index of the row. For example, with rows 4 and
                    // itemIndex 9, 9 / 4 = 2, so pos is 8.
                    pos = (itemIndex / item_UIListView.rows) * item_UIListView.rows;
                    item_UIListView.Refresh(pos, servantsAll.Count);
                }
                else
                {
                    // Button n shows the servant group whose job_ key is n-1.
                    List<ServantAttrCfg> curList = servantPartArray[(sbyte)(btnIndex - 1)];

                    for (int i = 0; i < curList.Count; i++)
                    {
                        if (curList[i].class_id_ == (short)itemID)
                        {
                            itemIndex = i;
                            break;
                        }
                    }
                    pos = (itemIndex / item_UIListView.rows) * item_UIListView.rows;
                    item_UIListView.Refresh(pos, curList.Count);
                }
            }
            else if (tabIndex == 1)
            {
                // Talents have at most two groups, so this draws at most three buttons.
                btn_UIListView.Refresh(btnIndex, talentPartArray.Count + 1);
                if (btnIndex == 0)
                {
                    for (int i = 0; i < talentsAll.Count; i++)
                    {
                        if (talentsAll[i].id_ == itemID)
                        {
                            itemIndex = i;
                            break;
                        }
                    }
                    pos = (itemIndex / item_UIListView.rows) * item_UIListView.rows;
                    item_UIListView.Refresh(pos, talentsAll.Count);
                }
                else
                {
                    List<TalentCfgData> curList = talentPartArray[(sbyte)(btnIndex - 1)];
                    for (int i = 0; i < curList.Count; i++)
                    {
                        if (curList[i].id_ == itemID)
                        {
                            itemIndex = i;
                            break;
                        }
                    }
                    pos = (itemIndex / item_UIListView.rows) * item_UIListView.rows;
                    item_UIListView.Refresh(pos, curList.Count);
                }
            }
            else if (tabIndex == 2)
            {
                btn_UIListView.Refresh(btnIndex, equipPartArray.Count + 1);
                if (btnIndex == 0)
                {
                    for (int i = 0; i < equipsAll.Count; i++)
                    {
                        if (equipsAll[i].class_id_ == itemID)
                        {
                            itemIndex = i;
                            break;
                        }
                    }
                    pos = (itemIndex / item_UIListView.rows) * item_UIListView.rows;
                    item_UIListView.Refresh(pos, equipsAll.Count);
                }
                else
                {
                    List<EquipCfgData> curList = equipPartArray[(sbyte)(btnIndex - 1)];
                    for (int i = 0; i < curList.Count; i++)
                    {
                        if (curList[i].class_id_ == itemID)
                        {
                            itemIndex = i;
                            break;
                        }
                    }
                    pos = (itemIndex / item_UIListView.rows) * item_UIListView.rows;
                    item_UIListView.Refresh(pos, curList.Count);
                }
            }
            
            // Opens the popup for the item found above. If the id was not found, itemIndex is 0
            // and the first entry of the list is used.
            if (opentype == OpenAtlasHandBookPopupWindowType.Open)
            {
                this.SelectItem(null, itemIndex);
            }
        }

        /// <summary>
        /// Called by the item list with the clicked index, and by RefreshData when a popup is
        /// requested. It resolves the index through the current tab and button to a fate entry. It
        /// then shows AtlasPopUpWindow with the tab index and that entry's class_id_; when the
        /// lookup returns null, nothing happens.
        /// </summary>
        private void SelectItem(GameObject obj, int index)
        {
            AtlasHandBookFate handbook = this.GetAtlasHandBookFate(m_UITabControl.selectIndex, selectBtnIndex, index);
            if (handbook != null)
            {
                DebugHelper.Log("选择图鉴ID：" + handbook.class_id_);
                UIManager.Show<AtlasPopUpWindow>((sbyte)m_UITabControl.selectIndex, handbook.class_id_);
            }
            
        }

        /// <summary>
        /// 查找当前选中的图鉴数据
        /// </summary>
        /// <param name="tabIndex"></param>
        /// <param name="btnIndex"></param>
        /// <param name="itemIndex"></param>
        /// <returns></returns>
        private AtlasHandBookFate GetAtlasHandBookFate(int tabIndex, int btnIndex, int itemIndex)
        {
            // id stays -1 when the tab is outside 0 to 2 or the button is past the last group, and
            // the config lookup is then made with -1.
            int id = -1;
            AtlasHandBookFateType handBookType = AtlasHandBookFateType.ServantFate;
            if (tabIndex == 0)
            {
                handBookType = AtlasHandBookFateType.ServantFate;
                if (btnIndex == 0)
                {
                    id = servantsAll[itemIndex].class_id_;
                }
                else
                {
                    // The loop only stops when i equals btnIndex, so it reads the same group key
                    // btnIndex-1 as RefreshData and FillData.
                    for (int i = 1; i < servantPartArray.Count + 1; i++)
                    {
                        if (btnIndex == i)
                        {
                            id = servantPartArray[(sbyte)(i - 1)][itemIndex].class_id_;
                            break;
                        }
                    }
                }
            }
            else if (tabIndex == 1)
            {
                handBookType = AtlasHandBookFateType.TalentFate;
                if (btnIndex == 0)
                {
                    id = talentsAll[itemIndex].id_;
                }
                else
                {
                    for (int i = 1; i < talentPartArray.Count + 1; i++)
                    {
                        if (btnIndex == i)
                        {
                            id = talentPartArray[(sbyte)(i - 1)][itemIndex].id_;
                            break;
                        }
                    }
                }
            }
            else if (tabIndex == 2)
            {
                handBookType = AtlasHandBookFateType.equipadjustCfgFate;
                if (btnIndex == 0)
                {
                    id = equipsAll[itemIndex].class_id_;
                }
                else
                {
                    for (int i = 1; i < equipPartArray.Count + 1; i++)
                    {
                        if (btnIndex == i)
                        {
                            id = equipPartArray[(sbyte)(i - 1)][itemIndex].class_id_;
                            break;
                        }
                    }
                }
            }
            // The fate type picks the table. Servants and equipment are looked up by class_id_,
            // and talents by id_.
            return GameObj.Configs.AtlasFateCfgDataHelper.Instance.Get((sbyte)handBookType, id);
        }

        /// <summary>
        /// Stores the clicked button and refreshes with item id -1, so the item list returns to its
        /// top and no popup opens.
        /// </summary>
        private void SelectBtnItem(GameObject obg, int index)
        {
            this.selectBtnIndex = index;

            this.RefreshData(m_UITabControl.selectIndex, selectBtnIndex, -1, OpenAtlasHandBookPopupWindowType.UnOpen);
        }

        /// <summary>
        /// Binds the entry at index in the list chosen by the current tab and button, using the
        /// same index mapping as GetAtlasHandBookFate. Servants are drawn from a ServantItemData
        /// that carries only class_id_. Talents pass a fixed third argument of 1, and equipment
        /// passes its default_quality_. The method always returns true.
        /// </summary>
        private bool FillData(UIListView sender, GameObject go, int index)
        {
            if (m_UITabControl.selectIndex == 0)
            {
                AtlasHandBookTemplate itemTemplate = go.GetComponent<AtlasHandBookTemplate>();
                itemTemplate.item.SetWindow(this);

                ServantItemData dataModel = new ServantItemData();
                if (selectBtnIndex == 0)
                {
                    dataModel.class_id_ = servantsAll[index].class_id_;
                }
                else
                {
                    dataModel.class_id_ = servantPartArray[(sbyte)(selectBtnIndex - 1)][index].class_id_;
                }
                itemTemplate.item.ShowServantInfo(dataModel, 0);
            }
            else if (m_UITabControl.selectIndex == 1)
            {
                AtlasHandBookTemplate itemTemplate = go.GetComponent<AtlasHandBookTemplate>();
                if (selectBtnIndex == 0)
                {
                    itemTemplate.item.ShowItem(this, talentsAll[index].id_, 1);
                }
                else
                {
                    itemTemplate.item.ShowItem(this, talentPartArray[(sbyte)(selectBtnIndex - 1)][index].id_, 1);
                }
            }
            else if (m_UITabControl.selectIndex == 2)
            {
                AtlasHandBookTemplate itemTemplate = go.GetComponent<AtlasHandBookTemplate>();
                if (selectBtnIndex == 0)
                {
                    itemTemplate.item.ShowItem(this, equipsAll[index].class_id_, equipsAll[index].default_quality_);
                }
                else
                {
                    itemTemplate.item.ShowItem(this, equipPartArray[(sbyte)(selectBtnIndex - 1)][index].class_id_, equipPartArray[(sbyte)(selectBtnIndex - 1)][index].default_quality_);
                }

            }
            return true;
        }

        /// <summary>
        /// Button 0 gets the fixed label of the unfiltered list. Button n gets a localized key made
        /// of a prefix for the tab plus n-1; for example, button 3 on tab 0 reads "JobName2". The
        /// mask is shown only on the selected button, and the RefreshData call after each button
        /// click rebinds the buttons so the highlight moves.
        /// </summary>
        private bool FillBtnData(UIListView sender, GameObject go, int index)
        {
            AtlasHandBookBtnTemplate itemTemplate = go.GetComponent<AtlasHandBookBtnTemplate>();
            if (index == 0)
            {
                itemTemplate.btnName.text = "全部";
            }
            else
            {
                if (m_UITabControl.selectIndex == 0)
                {
                    itemTemplate.btnName.text = Localization.Get("JobName" + (index-1).ToString());
                }
                else if (m_UITabControl.selectIndex == 1)
                {
                    itemTemplate.btnName.text = Localization.Get("TalentName" + (index-1).ToString());
                }
                else if (m_UITabControl.selectIndex == 2)
                {
                    itemTemplate.btnName.text = Localization.Get("EquipPositionName"+(index-1).ToString());
                }
            }

            
            if (selectBtnIndex == index)
            {
                itemTemplate.maskSprite.SetActive(true);
            }
            else
            {
                itemTemplate.maskSprite.SetActive(false);
            }
            return true;
        }

        /// <summary>
        /// Every tab change returns to button 0, but the lists are refreshed only when
        /// UITabControl.current.value is true.
        /// </summary>
        public void OnTabChange()
        {
            selectBtnIndex = 0;
            if (UITabControl.current.value)
            {
                RefreshData(m_UITabControl.selectIndex, selectBtnIndex, -1, OpenAtlasHandBookPopupWindowType.UnOpen);
            }
        }
    }
}
