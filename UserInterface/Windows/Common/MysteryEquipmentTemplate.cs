/*
 * Drives an equipment-selection panel in the mystery shop window. It lists bag equipment whose
 * quality attribute is at least 1, sorted by quality and then class id, lets the player pick up to
 * five of those items into slots, and previews the soul reward for the picked items. The list, the
 * picked indexes and the slot map are static and shared, so every rebuild of the list goes through
 * RemapSelection to keep each picked index pointing at the same item. Row clicks, slot clicks,
 * auto-pick and cancel all change beSelectItem and then call RefreshData. RefreshData redraws the
 * slots, reloads the bag list, updates the two double-reward displays and recomputes the preview.
 * Init must run first so that the slots and the list view report their clicks back to this panel.
 */
using System.Collections.Generic;
using System;
using CoreSystem.Basis;
using UserInterface;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows;
using UserInterface.Windows.Common;
using UserInterface.Controls;
using UserInterface.Events;
using GameCommon.Serialize;
using UnityEngine;
using GameData;
using GameObj.Configs;
using GameObj;
using GameObj.Assistant;

namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/MysteryEquipmentTemplate")]
    public class MysteryEquipmentTemplate : UIDataSource
    {
        //英雄选择节点的父节点
        public GameObject beServantListContainer = null;
        /// <summary>
        /// Init fills this from the container's UIGridItem children, including inactive ones. A
        /// slot's position here equals its Solt and its slot number in beSelectMap. UpdateMergeInfo
        /// indexes slot 4 directly, so it needs at least five entries.
        /// </summary>
        public List<UIGridItem> beServantList = new List<UIGridItem>();

        //UIListView的背包列表
        public UIListView beServantListView = null;

        /// <summary>
        /// Prefix for icon textures; RefreshData appends the configured icon id and ".png".
        /// </summary>
        private string iconPath = "Textures/UI/Icon/";

        public UILabel NoHeroLabel = null;
        [HideInInspector]
        public bool isOpen = false;
        public GameObject doubleItem = null;
        public UILabel cur_res = null;
        public UITexture res_icon1 = null;
        public UITexture res_icon2 = null;
        public UILabel res_preview = null;
        /// <summary>
        /// Static and shared by every instance. It holds the filtered, sorted bag equipment that
        /// the list view rows and every index in beSelectItem refer to. LoadBagList and GetOpItem
        /// replace its contents wholesale.
        /// </summary>
        public static List<ItemDataBase> remoteServantList = new List<ItemDataBase>();
        //选中的装备的位置下标
        public static List<int> beSelectItem = new List<int>();
        /// <summary>
        /// Maps a slot number to a remoteServantList index, rebuilt in pick order so that slot i
        /// holds beSelectItem[i]. OnPressBeSelectList reads it to find which pick a clicked slot
        /// shows.
        /// </summary>
        public static Map<int ,int> beSelectMap = new Map<int, int>();
        /// <summary>
        /// Class ids of the two current double-reward items. RefreshData sets them from the
        /// player's split data, or to 0 when the id has no double reward pool entry. A picked item
        /// whose class id matches either one gets the slot effect.
        /// </summary>
        [HideInInspector]
        public static int double_class_id1 = 0;
        [HideInInspector]
        public static int double_class_id2 = 0;

        /// <summary>
        /// Rebuilds the list so that the bag item with the given class id comes first, followed by
        /// the other items of quality 1 or more in the usual order, and returns the first list view
        /// row. Returns null when classid is 0 or no bag item has that class id. The matched item
        /// is placed first whatever its quality.
        /// </summary>
        public GameObject GetOpItem(int classid)
        {
            if(classid == 0)
                return null;
            Map<long,ItemDataBase> items = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetBagComponent().GetBlockData(1).items_;
            ItemDataBase equip = null;
            List<ItemDataBase> temp = new List<ItemDataBase>();
            temp.AddRange(items.Values);
            // When several items share the class id, the last one in the map's enumeration order
            // wins.
            for (int i = 0; i < temp.Count; i++)
            {
                if (classid == temp[i].class_id_)
                {
                    equip = temp[i];
                }
            }

            if (equip == null)
                return null;
            List<ItemDataBase> list = new List<ItemDataBase>();
            list.Add(equip);
            // Taking it out here keeps it from appearing a second time when the rest are appended.
            temp.Remove(equip);

            List<ItemDataBase> splittable = new List<ItemDataBase>();
            for (int i = 0; i < temp.Count; i++)
            {
                ItemDataBase candidate = temp[i];
                short resolve = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality,candidate);
                if(resolve >= 1)
                    splittable.Add (candidate);
            }
            temp.Clear ();
            temp.AddRange (splittable);
            // Sorts ascending by quality, breaking ties by ascending class id, the same order
            // LoadBagList uses. Example: (q2,id7), (q1,id9), (q1,id3) becomes (q1,id3), (q1,id9),
            // (q2,id7).
            temp.Sort(new Comparison<ItemDataBase>((ItemDataBase a, ItemDataBase b) =>
                {
                    short ai = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality,a);
                    short bi = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality,b);

                    if (ai > bi)
                        return 1;
                    else if(ai < bi)
                        return -1;
                    else
                    {
                        if(a.class_id_> b.class_id_)
                            return 1;
                        else if(a.class_id_< b.class_id_)
                            return -1;
                        return 0;
                    }
                }));
            for (int i = 0; i < temp.Count; i++)
            { 
                list.Add(temp[i]);
            }

            // This replaces the shared static list, so the indexes in beSelectItem are moved to
            // the new positions of the items they were picked for.
            List<ItemDataBase> oldList = new List<ItemDataBase>(remoteServantList);
            remoteServantList.Clear();
            remoteServantList.AddRange(list);
            RemapSelection(oldList);

            // Resizes the list view to the new list before row 0 is fetched.
            beServantListView.Count = list.Count;
            return beServantListView.GetItem(0);
        }

        //初始化
        public void Init()
        {
            // Must run before any click can reach this panel. It gathers the slot items, numbers
            // each slot by its position, and hooks slot clicks and list row selection to the
            // handlers here.
            UIGridItem[] items = beServantListContainer.GetComponentsInChildren<UIGridItem>(true);
            beServantList.Clear();
            beServantList.AddRange(items);
            for (int i = 0; i < beServantList.Count; i++)
            {
                beServantList[i].Solt = i;
                beServantList[i].onClickEvent += OnPressBeSelectList;
            }
            beServantListView.selectItemEvent += OnItemSelectListView;
        }

        /// <summary>
        /// Rebuilds remoteServantList from bag block 1, keeping only items whose quality attribute
        /// is 1 or more, sorted by quality and then class id. It then remaps the selection from a
        /// snapshot taken before the Clear; without that snapshot, RemapSelection would have no old
        /// positions to map from.
        /// </summary>
        private void LoadBagList()
        {
            List<ItemDataBase> oldList = new List<ItemDataBase>(remoteServantList);
            remoteServantList.Clear();
            List<ItemDataBase> equips = new List<ItemDataBase>();
            Map<long,ItemDataBase> items = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetBagComponent().GetBlockData(1).items_;
            remoteServantList.AddRange(items.Values);
            List<ItemDataBase> list = new List<ItemDataBase>();
            for (int i = 0; i < remoteServantList.Count; i++)
            {
                ItemDataBase temp = remoteServantList[i];
                short resolve = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality,temp);
                if(resolve >= 1)
                    list.Add (temp);
            }
            remoteServantList.Clear ();
            remoteServantList.AddRange (list);
            remoteServantList.Sort(new Comparison<ItemDataBase>((ItemDataBase a, ItemDataBase b) =>
                {
                    short ai = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality,a);
                    short bi = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality,b);

                    if (ai > bi)
                        return 1;
                    else if(ai < bi)
                        return -1;
                    else
                    {
                        if(a.class_id_> b.class_id_)
                            return 1;
                        else if(a.class_id_< b.class_id_)
                            return -1;
                        return 0;
                    }
                }));
            RemapSelection(oldList);

        }

        /// <summary>
        /// Moves each picked index from its position in oldList to the position of the same item in
        /// remoteServantList, matching by reference or guid. Picks that are out of range in
        /// oldList, or whose item is gone, are dropped. The loop walks backwards so RemoveAt does
        /// not skip an entry. Example: oldList [A,B,C], picks [2,1], new list [C,A]: B is dropped,
        /// C maps to 0, leaving picks [0] and beSelectMap {0:0}.
        /// </summary>
        private void RemapSelection(List<ItemDataBase> oldList)
        {
            for (int i = beSelectItem.Count - 1; i >= 0; --i)
            {
                int idx = beSelectItem[i];
                int newIdx = -1;
                if (idx >= 0 && idx < oldList.Count)
                {
                    ItemDataBase old = oldList[idx];
                    newIdx = remoteServantList.FindIndex(x => x == old || x.guid_.Equals(old.guid_));
                }
                if (newIdx < 0)
                    beSelectItem.RemoveAt(i);
                else
                    beSelectItem[i] = newIdx;
            }
            beSelectMap.Clear();
            for (int i = 0; i < beSelectItem.Count; ++i)
                beSelectMap.Add(i, beSelectItem[i]);
        }

        /// <summary>
        /// Redraws the selection slots. It first blanks every slot, then fills slot i with the item
        /// at beSelectItem[i], highlighting it when its class id equals either double class id, and
        /// rebuilds beSelectMap the same way. It reads remoteServantList as it stands when called;
        /// in RefreshData that is before LoadBagList rebuilds the list.
        /// </summary>
        private void UpdateMergeInfo()
        {

            for (int i = 0; i < beServantList.Count; i++)
            {
				MysteryShopWindow win = UIManager.Window<MysteryShopWindow>();
                beServantList[i].SetWindow(win);
                beServantList[i].gameObject.SetActive(true);
                beServantList[i].ShowServantInfo(null,0);
            }

            beSelectMap.Clear ();
            for (int i = 0; i < beSelectItem.Count; ++i)
            {
                ItemDataBase data = remoteServantList[beSelectItem[i]];
				MysteryShopWindow win = UIManager.Window<MysteryShopWindow>();
                beServantList[i].SetWindow(win);
                beServantList[i].gameObject.SetActive(true);

                beServantList[i].ShowItemInfo(data,9);
                if (double_class_id1 == data.class_id_ ||double_class_id2 == data.class_id_)
                {
                    beServantList[i].ShowEffect(true);
                }
                else {
                    beServantList[i].ShowEffect(false);
                }

                beSelectMap.Add (i, beSelectItem [i]);
            }
            // Turns off the effect on the unused tail slots, counting down from slot 4. Example:
            // with 2 picks, i runs from 0 to 2 and clears slots 4, 3 and 2.
            for (int i = 0; i < 5 - beSelectItem.Count; ++i)
            {
                beServantList[4 - i].ShowEffect(false);
            }

        }

        /// <summary>
        /// Sends the guids of the picked items, in pick order, with a MYSTERY_EAT_EQUIP event. With
        /// nothing picked it only shows a tip and sends nothing.
        /// </summary>
        private void OnPressInherit(UIEventDispatcher sender)
        {
            if (beSelectItem.Count != 0) {

                VarParamList parms = new VarParamList ();
                for (int i = 0; i < beSelectItem.Count; ++i)
                {
                    ItemDataBase data = remoteServantList [beSelectItem [i]];
                    parms.Add (data.guid_);
                }
                UiEventsDispatcher.Instance.RaiseEvent (UiEventTypes.MYSTERY_EAT_EQUIP, parms);
            } 
            else {
                FlyTipsWindow.PushFlyTips ("请选择装备");
            }
        }

        /// <summary>
        /// Toggles the clicked row. An index already picked is removed; otherwise it is appended,
        /// unless five are already picked, in which case a tip is shown instead. RefreshData runs
        /// in every case.
        /// </summary>
        private void OnItemSelectListView(GameObject obj, int index)
        {
            bool have = false;
            for (int i = 0; i < beSelectItem.Count; ++i)
            {
                if (beSelectItem[i] == index)
                {
                    beSelectItem.RemoveAt(i);
                    have = true;
                }
            }

            if (!have)
            {
                if (beSelectItem.Count == 5)
                {
                    FlyTipsWindow.PushFlyTips("装备槽已满");
                }
                else
                {
                    beSelectItem.Add(index);
                }
            }

            RefreshData();
        }

        /// <summary>
        /// Chooses an item for auto-selection and removes it from data. The candidate starts at
        /// data[0] and is replaced only by an item with both a lower default quality and a lower
        /// class id. Example: [X(q2,id10), Y(q1,id5), Z(q1,id20)] returns Y, because Y beats X on
        /// both counts and Z's quality is not lower than Y's. With one item it returns that item
        /// without removing it; with none it returns null.
        /// </summary>
        private ItemDataBase GetMinGeServantAndRemove (List<ItemDataBase> data)
        {
            if (data.Count >= 2) {
                int len = data.Count;

                ItemDataBase temp_item_data = data [0];

                for (int i = 0; i < len; ++i) {
                    ItemCfgDataHelper AHelper2 = ItemCfgHelper.Instance.Get (temp_item_data.class_id_);
                    ItemCfgDataHelper BHelper2 = ItemCfgHelper.Instance.Get (data [i].class_id_);
                    //取出最小值是规则
                    if (AHelper2.equipData.default_quality_ > BHelper2.equipData.default_quality_) {
                        if (temp_item_data.class_id_ > data [i].class_id_)
                            temp_item_data = data [i];
                    }
                }
                data.Remove (temp_item_data);
                return temp_item_data;
            } else if (data.Count != 0) {
                return data [0];
            } else
                return null;
        }

        //一键装备
        private void OnAutoInherit(UIEventDispatcher sender)
        {
            // Auto-fills free slots with low-quality equipment. Items not already picked are drawn
            // one at a time through GetMinGeServantAndRemove and appended by their index in
            // remoteServantList.
            if (beSelectItem.Count == 5) {
                FlyTipsWindow.PushFlyTips ("装备槽已满");
                return;
            }
            List<ItemDataBase> beNoSelectServant = new List<ItemDataBase> ();
            //先处理掉已被选中的
            for (int i = 0; i < remoteServantList.Count; ++i) {
                bool flag = false;
                for (int j = 0; j < beSelectItem.Count; ++j) {
                    if (i == beSelectItem [j])
                        flag = true;
                }
                if (!flag)
                    beNoSelectServant.Add (remoteServantList [i]);
            }

            //未满时添加
            int slot = beSelectItem.Count;
            // Runs at most min(5 - slot, list size - slot) rounds, and a skipped item still uses
            // up a round. Example: 2 picks and 10 items allow 3 rounds; if one draw has quality 3,
            // only 2 items are added.
            for (int i = 0; i < 5 - slot && i < remoteServantList.Count - slot; ++i) {
                ItemDataBase temp_item_data = GetMinGeServantAndRemove (beNoSelectServant);
                //过滤3星以上的装备
                ItemCfgDataHelper ahelper = ItemCfgHelper.Instance.Get (temp_item_data.class_id_);
                // This check uses the config default quality, not the per-item quality attribute
                // used for sorting and filtering the list.
                if (ahelper.equipData.default_quality_ == 3 || ahelper.equipData.default_quality_ == 4 || ahelper.equipData.default_quality_ == 5) {
                    continue;
                }
                // Finds the drawn item's index by reference and appends it only if that index is
                // not already picked.
                for (int j = 0; j < remoteServantList.Count; ++j) {
                    if (remoteServantList [j] == temp_item_data) {
                        bool del_flag = false;
                        for (int k = 0; k < beSelectItem.Count; ++k) {
                            if (beSelectItem [k] == j)
                                del_flag = true;
                        }
                        if (!del_flag) {
                            beSelectItem.Add (j);
                            break;
                        }
                    }
                }
            }

            RefreshData();
        }

        private void InitMisc()
        {
        }

        //刷新界面
        public void RefreshData()
        {
            // Order matters here: the slots are drawn from the current list, then LoadBagList
            // rebuilds and remaps the list, and only then is the list view resized to match.
            UpdateMergeInfo();

            LoadBagList();

            //更新列表
            beServantListView.Count = remoteServantList.Count;

            // NoHeroLabel is shown only when no equipment qualifies for the list.
            if (remoteServantList.Count == 0)
            {
                NoHeroLabel.gameObject.SetActive(true);
            }
            else
            {
                NoHeroLabel.gameObject.SetActive(false);
            }

            cur_res.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.soul_num_.ToString();
            // Needs at least two UIGridItem children under doubleItem: [0] shows the reward for
            // split equip_id1_ and [1] for equip_id2_.
            UIGridItem[] ichildrens = doubleItem.GetComponentsInChildren<UIGridItem>(true);
            // When the id has a double reward pool entry, the reward is built as a display item of
            // its configured type (equipment, item or talent), and its class id is stored for slot
            // highlighting. Otherwise the display is masked and emptied, and the stored id becomes
            // 0.
            if (GameObj.Configs.SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey (DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id1_)) {
                SplitDoubleReward reward = GameObj.Configs.SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_ [DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id1_];
                ItemCfgDataHelper itemHelper = ItemCfgHelper.Instance.Get (reward.class_id_);
                ichildrens [0].SetWindow (UIManager.Window<MysteryShopWindow>());
                ichildrens [0].ShowName (true);
                if (itemHelper.data.item_type_ == (sbyte)_eItemClassType.EQUIP) {
                    ItemDataBase itemdata = ItemFactory.CreateEquip (reward.class_id_, reward.quality_);
                    ichildrens [0].ShowItemInfo (itemdata, 9);
                } else if (itemHelper.data.item_type_ == (sbyte)_eItemClassType.ITEM) {
                    ItemDataBase itemdata = ItemFactory.CreateItem(reward.class_id_, (int)itemHelper.data.quality_,0);
                    ichildrens [0].ShowItemInfo(itemdata, 9);
                } else if (itemHelper.data.item_type_ == (sbyte)_eItemClassType.TALENT) {
                    ItemDataBase itemdata = GameObj.Configs.TalentCfgHelper.Instance.CreateTalentItemData(reward.class_id_, (short)itemHelper.data.quality_);
                    ichildrens[0].ShowTalentInfo(itemdata, 0);
                }

                double_class_id1 = reward.class_id_;
            } else {
                double_class_id1 = 0;
                ichildrens [0].SetWindow (UIManager.Window<MysteryShopWindow>());
                ichildrens [0].ShowMask (true);
                ichildrens [0].ShowItemInfo(null, 9);
            }



            // Same handling as above, for the second display and equip_id2_.
            if (GameObj.Configs.SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey (DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id2_)) {
                SplitDoubleReward reward = GameObj.Configs.SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id2_];
                ItemCfgDataHelper itemHelper = ItemCfgHelper.Instance.Get (reward.class_id_);
                ichildrens [1].SetWindow (UIManager.Window<MysteryShopWindow>());
                ichildrens [1].ShowName (true);
                if (itemHelper.data.item_type_ == (sbyte)_eItemClassType.EQUIP) {
                    ItemDataBase itemdata = ItemFactory.CreateEquip (reward.class_id_, reward.quality_);
                    ichildrens [1].ShowItemInfo (itemdata, 9);
                } else if (itemHelper.data.item_type_ == (sbyte)_eItemClassType.ITEM) {
                    ItemDataBase itemdata = ItemFactory.CreateItem(reward.class_id_, (int)itemHelper.data.quality_,0);
                    ichildrens [1].ShowItemInfo(itemdata, 9);
                } else if (itemHelper.data.item_type_ == (sbyte)_eItemClassType.TALENT) {
                    ItemDataBase itemdata = GameObj.Configs.TalentCfgHelper.Instance.CreateTalentItemData(reward.class_id_, (short)itemHelper.data.quality_);
                    ichildrens[1].ShowTalentInfo(itemdata, 0);
                }
                double_class_id2 = reward.class_id_;
            } else {
                double_class_id2 = 0;
                ichildrens [1].SetWindow (UIManager.Window<MysteryShopWindow>());
                ichildrens [1].ShowMask (true);
                ichildrens [1].ShowItemInfo(null, 9);
            }
    
            // Both resource icons load the same soul item texture, from iconPath + icon id +
            // ".png". Nothing is loaded when the soul item has no config entry.
            ItemCfgDataHelper resource_item_id = ItemCfgHelper.Instance.Get(GlobalConstCfgHelper.Instance.soul_item_id_);
            if (resource_item_id != null) {
                string path = iconPath + resource_item_id.data.icon_id_;
                path += ".png";
                UIManager.Window<MysteryShopWindow>().RequestLoad (path, res_icon1);
                UIManager.Window<MysteryShopWindow>().RequestLoad (path, res_icon2);
                UIManager.Window<MysteryShopWindow>().BeginLoad ();
            }
            // Per-quality soul values come from entries whose type_ is 2. If several entries share
            // a quality, the last one wins, and a quality with no entry counts as 0.
            List<SplitReward> ureward = SplitRuleCfgDataHelper.Instance.double_reward_.split_reward_list_;

            //获得配置表的数值
            int value_one = 0;
            int value_two = 0;
            int value_three = 0;

            // Looked up again so the preview can double the value of picked items that match a
            // double reward.
            SplitDoubleReward reward0 = null;
            SplitDoubleReward reward1 = null;
            if (GameObj.Configs.SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey (DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id1_)) {
                reward0 = GameObj.Configs.SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_ [DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id1_];
            }
            if(GameObj.Configs.SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id2_))
            {
                reward1 = GameObj.Configs.SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.equip_id2_];
            }

            for (int i = 0; i < ureward.Count; i++) {
                if (ureward [i].type_ == 2 && ureward[i].quality_ == 1) {
                    value_one = ureward [i].soul_;
                } else if (ureward [i].type_ == 2 && ureward [i].quality_ == 2) {
                    value_two = ureward [i].soul_;
                } else if (ureward [i].type_ == 2 && ureward [i].quality_ == 3) {
                    value_three = ureward [i].soul_;
                }
            }
            int equip_value = 0;
            // Sums the value of each picked item by its quality attribute (1 to 3; other qualities
            // add nothing), doubled when its class id matches either double reward. Example: with
            // value_one 10 and value_two 25, picks of q1 plain, q1 matching reward0 and q2 plain
            // give 10 + 20 + 25 = 55.
            for (int i = 0; i < beSelectItem.Count; i++) {
                ItemDataBase itemData = remoteServantList [beSelectItem[i]];
                short quality = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality,itemData);
                if (quality == 1) {
                    if (reward0 != null && reward0.class_id_ == itemData.class_id_) {
                        equip_value += value_one * 2;
                    } else if (reward1 != null && reward1.class_id_ == itemData.class_id_) {
                        equip_value += value_one * 2;
                    } else {
                        equip_value += value_one;
                    }
                        
                } else if (quality == 2) {
                    if (reward0 != null && reward0.class_id_ == itemData.class_id_) {
                        equip_value += value_two * 2;
                    } else if (reward1 != null && reward1.class_id_ == itemData.class_id_) {
                        equip_value += value_two * 2;
                    } else {
                        equip_value += value_two;
                    }
                } else if (quality == 3) {
                    if (reward0 != null && reward0.class_id_ == itemData.class_id_) {
                        equip_value += value_three * 2;
                    } else if (reward1 != null && reward1.class_id_ == itemData.class_id_) {
                        equip_value += value_three * 2;
                    } else {
                        equip_value += value_three;
                    }
                }
            }
            res_preview.text = equip_value.ToString ();

        }


        //取消
        public void CancelSelect(UIEventDispatcher sender)
        {
            // Clears every pick, or shows a tip when there were none; the panel is refreshed
            // either way.
            if (beSelectItem.Count != 0) {
                beSelectItem.Clear ();
            } else {
                FlyTipsWindow.PushFlyTips ("无选择装备");
            }

            RefreshData();
        }

        public void Show(bool flag)
        {
            // Calls SetActive only when the active state would change.
            if (gameObject.activeSelf != flag)
                gameObject.SetActive(flag);
        }

        //选择右侧列表
        private void OnPressBeSelectList(int slot)
        {
            int del_id = 0;
            // The map gives the list index shown in the clicked slot, and List.Remove then deletes
            // that index value from the picks. An empty slot has no map entry, so only the refresh
            // happens.
            if (beSelectMap.TryGetValue (slot, out del_id)) {
                beSelectItem.Remove (del_id);
            }
            RefreshData();
        }
    }



            /// <summary>
            /// A UIListViewItem type holding a UIGridItem reference; its BindData returns true for
            /// every index.
            /// </summary>
            internal class HegemonyResOutDataProvider : UIListViewItem
            {
                public UIGridItem gridItem = null;

                public override void Initialize(UIListView listView, GameObject go)
                {
                }

                public override bool BindData(GameObject go, int index)
                {
                    if (go.activeSelf)
                    {
                    }

                    return true;
                }
            }
}
