/*
 * Drives the hegemony defence panel. Eight grid slots, two per building, let the player assign or
 * swap a defender, or drag one off to remove it. Init numbers the UIGridItem children 0 to 7 and
 * hooks their click and drag-end events. Each slot number is split into a building type and a
 * position of 0 or 1, which then go into ServantPackWindow or into a HEGEMONY_CANCEL_DEFEND event.
 * Flush resets a running defender count and calls FillData for each building. FillData locks or
 * opens that building's card, evaluates each position's config condition to mask slots, shows the
 * assigned servants and adds to the count, and Flush finally writes the totals.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj;
using GameData;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;

namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/HegemonyDefendTemplate")]
    public class HegemonyDefendTemplate : UIDataSource
    {
        // 格子信息类
        public class iconInfo
        {
            public long guid = 0;
            public sbyte pos = 0;
        }
        public List<iconInfo> mapInfo = new List<iconInfo>();
        /// <summary>
        /// Passed to every grid item through SetWindow in FillData, so it should be assigned before
        /// Flush.
        /// </summary>
        public UIWindow curWindow = null;
        /// <summary>
        /// Parent of the HegemonyDefendItem cards. FillData indexes them by building type minus
        /// one.
        /// </summary>
        public GameObject defendItemContainer = null;               // 守将容器
        public UILabel defendLabel = null;                          // 守将标签
        public UILabel assistLabel = null;                          // 增援标签

        /// <summary>
        /// Running total that each FillData call adds to. It is only valid after a full Flush,
        /// which zeroes it first.
        /// </summary>
        private int defendHeroNum = 0;                              // 守将数量

        /// <summary>
        /// 初始化霸业防守数据
        /// </summary>
        public void Init()
        {
            // Init should run once per instance. Handlers are attached with +=, so each further
            // call adds another subscription per slot.
            UIGridItem[] gridArray = this.GetComponentsInChildren<UIGridItem>(true);
            for (int i = 0; i < gridArray.Length; i++)
            {
                // The slot number comes from hierarchy order. The click and drag handlers depend
                // on slots 0 and 1 belonging to SHUAIYIN, 2 and 3 to XIAOCHANG, 4 and 5 to
                // JUNJIYIN, and 6 and 7 to SHUYUAN.
                gridArray[i].Solt = i;
                gridArray[i].onClickEvent += ClickItem;
                gridArray[i].onDragEndEvent += OnUnLoadHero;
            }
        }

        /// <summary>
        /// 卸除守将
        /// </summary>
        /// <param name="index"></param>
        private void OnUnLoadHero(int index)
        {

            // lock_ equal to 0 is the only state in which removal is offered. Any other value
            // shows a fly tip instead.
            if (UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.lock_ == 0)
            {
                MsgBoxInfo boxInfo = new MsgBoxInfo();
                boxInfo.message = "MsgBox_Message_Unload_Servant";
                boxInfo.type = MsgBoxInfo.ButtonType.OkCancel;
                // Subscribes to the static OnOkEvent of MsgBoxWindow. The lambda captures index,
                // so confirming sends the slot that was dragged.
                MsgBoxWindow.OnOkEvent += (itemObject, itemData) =>
                    {

                        // Splits the slot into a building and a position; for example, index 5
                        // becomes JUNJIYIN with position 5 − 4 = 1. An index outside 0 to 7 raises
                        // nothing.
                        if (index == 0 || index == 1)
                        {
                            UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.HEGEMONY_CANCEL_DEFEND, (sbyte)HegemonyBuildingType.SHUAIYIN, (sbyte)index);

                        }
                        else if (index == 2 || index == 3)
                        {
                            UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.HEGEMONY_CANCEL_DEFEND, (sbyte)HegemonyBuildingType.XIAOCHANG, (sbyte)(index - 2));
                        }
                        else if (index == 4 || index == 5)
                        {
                            UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.HEGEMONY_CANCEL_DEFEND, (sbyte)HegemonyBuildingType.JUNJIYIN, (sbyte)(index - 4));
                        }
                        else if (index == 6 || index == 7)
                        {
                            UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.HEGEMONY_CANCEL_DEFEND, (sbyte)HegemonyBuildingType.SHUYUAN, (sbyte)(index - 6));
                        }
                    };
                // The message is a key, not literal text. The handler is attached before the box
                // is shown.
                MsgBoxWindow.Show("HOkCanel", "Warning", boxInfo);
            }
            else
            {
                FlyTipsWindow.PushFlyTips("你正在匹配");
            }
        }

        /// <summary>
        /// 添加守将
        /// </summary>
        /// <param name="index"></param>
        private void ClickItem(int index)
        {
            // Same lock_ check as for removal. Changing defenders is allowed only while it is 0.
            if (UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.lock_ == 0)
            {
                UIGridItem[] gridArray = this.GetComponentsInChildren<UIGridItem>(true);
                // Looks the slot up again by its index. This relies on the same child order that
                // Init used to assign Solt.
                bool isUsed = gridArray[index].IsUsed();
                if (!isUsed)
                {
                    // An empty slot opens ServantPackWindow in NORMAL mode with the building type
                    // and position, using the same split as removal. For example, index 2 becomes
                    // XIAOCHANG with position 0.
                    if (index == 0 || index == 1)
                    {
                        UIManager.Show<UserInterface.Windows.Common.ServantPackWindow>(MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW, (int)HegemonyBuildingType.SHUAIYIN, index, EXE_TYPE.NORMAL);
                    }
                    else if (index == 2 || index == 3)
                    {
                        UIManager.Show<UserInterface.Windows.Common.ServantPackWindow>(MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW, (int)HegemonyBuildingType.XIAOCHANG, index - 2, EXE_TYPE.NORMAL);
                    }
                    else if (index == 4 || index == 5)
                    {
                        UIManager.Show<UserInterface.Windows.Common.ServantPackWindow>(MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW, (int)HegemonyBuildingType.JUNJIYIN, index - 4, EXE_TYPE.NORMAL);
                    }
                    else if (index == 6 || index == 7)
                    {
                        UIManager.Show<UserInterface.Windows.Common.ServantPackWindow>(MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW, (int)HegemonyBuildingType.SHUYUAN, index - 6, EXE_TYPE.NORMAL);
                    }
                }
                else
                {
                    // An occupied slot opens the same window in SWITCH mode to replace the current
                    // defender.
                    if (index == 0 || index == 1)
                    {
                        UIManager.Show<UserInterface.Windows.Common.ServantPackWindow>(MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW, (int)HegemonyBuildingType.SHUAIYIN, index, EXE_TYPE.SWITCH);
                    }
                    else if (index == 2 || index == 3)
                    {
                        UIManager.Show<UserInterface.Windows.Common.ServantPackWindow>(MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW, (int)HegemonyBuildingType.XIAOCHANG, index - 2, EXE_TYPE.SWITCH);
                    }
                    else if (index == 4 || index == 5)
                    {
                        UIManager.Show<UserInterface.Windows.Common.ServantPackWindow>(MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW, (int)HegemonyBuildingType.JUNJIYIN, index - 4, EXE_TYPE.SWITCH);
                    }
                    else if (index == 6 || index == 7)
                    {
                        UIManager.Show<UserInterface.Windows.Common.ServantPackWindow>(MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW, (int)HegemonyBuildingType.SHUYUAN, index - 6, EXE_TYPE.SWITCH);
                    }
                }
            }
            else
            {
                FlyTipsWindow.PushFlyTips("你正在匹配");
            }
        }

        /// <summary>
        /// 显示/隐藏容器
        /// </summary>
        /// <param name="flag"></param>
        public void Show(bool flag)
        {
            if (this.gameObject.activeSelf != flag)
                this.gameObject.SetActive(flag);
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void Flush()
        {
            // Reset before the four FillData calls so their counts add up from zero. There are
            // eight slots, hence the /8 below.
            defendHeroNum = 0;
            // 帅印
            FillData(HegemonyBuildingType.SHUAIYIN);
            // 校场
            FillData(HegemonyBuildingType.XIAOCHANG);
            // 骑卫
            FillData(HegemonyBuildingType.JUNJIYIN);
            // 书院
            FillData(HegemonyBuildingType.SHUYUAN);

            defendLabel.text = "[fffeac]守将：[-]" + defendHeroNum.ToString() + "/8";
            // The reinforcement total is always written as 0/4 here.
            assistLabel.text = "[fffeac]增援：[-]" + 0 + "/4";
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        private void FillData(HegemonyBuildingType buildType)
        {
            // Both the cards and the player's buildings are fetched on every call, so each
            // FillData reflects live data.
            HegemonyDefendItem[] item_container = defendItemContainer.GetComponentsInChildren<HegemonyDefendItem>(true);
            Map<sbyte, HegemonyBuildData> buildings = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;

            // A building type with no config entry leaves its card untouched, and nothing is added
            // to defendHeroNum.
            if (GameObj.Configs.HegemonyCfgHelper.Instance.build_data_.ContainsKey((sbyte)buildType))
            {
                HegemonyBuildCfgData data = GameObj.Configs.HegemonyCfgHelper.Instance.build_data_[(sbyte)buildType];
                // A player below open_build_level_ sees the lock. A player who is high enough but
                // has no record in builds_ sees the same lock text below.
                if (UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_ < data.open_build_level_)
                {
                    item_container[(sbyte)buildType - 1].lockLabel.text = "君主等级" + data.open_build_level_.ToString() + "级开启";
                    item_container[(sbyte)buildType - 1].lockStatus.SetActive(true);
                    item_container[(sbyte)buildType - 1].openStatus.SetActive(false);
                }
                else
                {
                    if (!buildings.ContainsKey((sbyte)buildType))
                    {
                        item_container[(sbyte)buildType - 1].lockLabel.text = "君主等级" + data.open_build_level_.ToString() + "级开启";
                        item_container[(sbyte)buildType - 1].lockStatus.SetActive(true);
                        item_container[(sbyte)buildType - 1].openStatus.SetActive(false);
                    }
                    else
                    {
                        // The building has a record, so the card switches to its open view and the
                        // name comes from config.
                        item_container[(sbyte)buildType - 1].lockStatus.SetActive(false);
                        item_container[(sbyte)buildType - 1].openStatus.SetActive(true);
                        item_container[(sbyte)buildType - 1].buildingName.text = data.name_;

                        // Linear search by key. building can remain null, and the level and count
                        // sections below handle that case.
                        HegemonyBuildData building = null;
                        buildings.Begin();
                        while (buildings.Next())
                        {
                            if (buildings.Key == (sbyte)buildType)
                            {
                                building = buildings.Value;
                                break;
                            }
                        }

                        // 清空守将标签
                        UILabel[] hero_lable = item_container[(sbyte)buildType - 1].defHeroItemLabelContainer.GetComponentsInChildren<UILabel>(true);
                        // Labels are reset to shown before the slots are filled, so stale text
                        // from a previous Flush does not remain.
                        for (int i = 0; i < hero_lable.Length; i++)
                        {
                            hero_lable[i].text = "未派驻";
                            hero_lable[i].gameObject.SetActive(true);
                        }

                        // 设置格子(需要设置条件的方法是：SetWindow(curWindow); ShowMask(true); ShowServantInfo(null,0);红字标签)
                        UIGridItem[] grid = item_container[(sbyte)buildType - 1].gameObject.GetComponentsInChildren<UIGridItem>(true);
                        for (sbyte j = 0; j < grid.Length; j++)
                        {
                            // j serves both as the grid slot and as the position key into
                            // defend_pos_condition_. It is also used to index hero_lable, so there
                            // must be at least as many labels as grid items.
                            if (data.defend_pos_condition_.ContainsKey(j))
                            {
                                string condition_str = data.defend_pos_condition_[j].condition_str_;
                                // Parses the condition text into an expression. It is executed
                                // with the local player as self, and the result is converted to
                                // bool.
                                GameObj.Configs.EventCall expr = GameObj.Configs.EventParser.Instance.Parse(condition_str);
                                if (expr != null)
                                {
                                    GameObj.Configs.EventParams param = new GameObj.Configs.EventParams();
                                    param.self = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer();
                                    bool bSatisfy = System.Convert.ToBoolean(expr.Execute(param));
									// An unmet condition masks the slot, empties it and replaces
									// its hint with condition_desc_. A met condition changes
									// nothing in this loop.
									if (!bSatisfy)
                                    {
                                        grid[j].SetWindow(curWindow);
                                        grid[j].ShowMask(true);
                                        grid[j].ShowServantInfo(null,0);
                                        //防御武将格子右侧限制显示
                                        hero_lable[j].text = data.defend_pos_condition_[j].condition_desc_;
                                    }
                                }
                                else
                                {
                                    // When the condition does not parse, the slot is left unmasked
                                    // and emptied.
                                    grid[j].SetWindow(curWindow);
                                    grid[j].ShowMask(false);
                                   	grid[j].ShowServantInfo(null,0);
                                }

                            }
                            else
                            {
                                // A position with no condition entry is masked and its hint is set
                                // to the config-error text.
                                grid[j].SetWindow(curWindow);
                                grid[j].ShowMask(true);
                                grid[j].ShowServantInfo(null,0);
                                hero_lable[j].text = "配置错误";
                            }
                        }

                        // 显示守将
                        if (building != null)
                        {
                            // The building's level is shown, and every slot is emptied again.
                            // Masks set above are kept, because only the servant info is cleared.
                            item_container[(sbyte)buildType - 1].buildingLevel.text = building.level_.ToString();	// 建筑等级
                            
							//清理守将data
							UIGridItem[] defenders = item_container[(sbyte)buildType - 1].gameObject.GetComponentsInChildren<UIGridItem>(true);
                            for(int i=0;i<defenders.Length;i++)
                            {
								defenders[i].SetWindow(curWindow);
								defenders[i].ShowServantInfo(null,0);
							}

							// 设置守将data
							int solt = 0;
							solt = 0;
                            // solt is always 0 here, so key 0 fills defenders[0] and key 1 fills
                            // defenders[1]. Any other key is skipped but still included in Count
                            // below.
                            building.defend_servants_.Begin();
                            while (building.defend_servants_.Next())
                            {
                                // An occupied slot gets the servant looked up by guid with its
                                // name shown, and its hint label is hidden.
                                if (building.defend_servants_.Key == 0)		// 主将
                                {
                                    long guid = building.defend_servants_.Value.guid_;
                                    ServantItemData info = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(guid);
                                    defenders[solt].SetWindow(curWindow);
                                    defenders[solt].ShowName(true);
                                    defenders[solt].ShowServantInfo(info,0);
									hero_lable[solt].gameObject.SetActive(false);
                                }
                                else if (building.defend_servants_.Key == 1)	// 副将
                                {
                                    long guid = building.defend_servants_.Value.guid_;
                                    ServantItemData deputyInfo = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(guid);
									defenders[solt+1].SetWindow(curWindow);
									defenders[solt+1].ShowName(true);
                                    defenders[solt+1].ShowServantInfo(deputyInfo,0);
									hero_lable[solt+1].gameObject.SetActive(false);
                                }
                                    
                            }
                        }
                        else
                        {
                            item_container[(sbyte)buildType - 1].buildingLevel.text = "1";          // 建筑等级
                        }

                        // 守将数量
                        if (building != null)
                        {
                            // Shows the number of entries in defend_servants_ out of 2. The same
                            // count is added to the panel-wide total that Flush writes.
                            item_container[(sbyte)buildType - 1].defendHeroLabel.text = "[fffeac]守将：[-]" + building.defend_servants_.Count.ToString() + "/2";
                            item_container[(sbyte)buildType - 1].reforceHeroLabel.text = "[fffeac]增援：[-]" + 0 + "/1";
                            defendHeroNum += building.defend_servants_.Count;

                        }
                        else
                        {
                            // With no record found, the building shows zero defenders and adds
                            // nothing to defendHeroNum.
                            item_container[(sbyte)buildType - 1].defendHeroLabel.text = "[fffeac]守将：[-]" + 0 + "/2";
                            item_container[(sbyte)buildType - 1].reforceHeroLabel.text = "[fffeac]增援：[-]" + 0 + "/1";
                        }
                    }

                }
            }
        }

    }
}
