/*
 * Drives the hegemony building panel: for each of the four building types it fills a child
 * HegemonyItem with its lock state, name, level, domain bonus and level-up wood cost, and greys
 * out the upgrade button when the player lacks wood. Flush runs FillData once per type. FillData
 * stores each type's cost in a private field, and the level-up handlers compare the player's
 * current wood count against that field. So Flush must run before an upgrade click is meaningful.
 * A passing check plays the item's tween and raises HEGEMONY_BUILD_LEVEL_UP with the building
 * type. The enter handlers open HegemonySliderWindow for one type.
 */
using UnityEngine;
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using GameData;
using UserInterface.Basis;
using UserInterface.Windows.Common;

namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/HegemonyBuildingTemplate")]
    public class HegemonyBuildingTemplate : UIDataSource
    {
        public static bool isFirstOpen = false;
        /// <summary>
        /// This one label is shared by all four buildings, so after Flush it holds whatever the
        /// last FillData call that reached it wrote.
        /// </summary>
        public UILabel woodNum = null;                // 木材数量

        /// <summary>
        /// Scratch value that holds the cost computed by the FillData call in progress before it is
        /// copied into the matching per-building field below.
        /// </summary>
        private int woodCost = 0;                     // 升级所需木材数量
        /// <summary>
        /// The four per-building costs start at 0 and are written only by FillData. Until Flush
        /// runs, the matching level-up check passes for any wood count that is zero or more.
        /// </summary>
        private int shuaiying_wood_cost = 0;          // 帅印升级所需木材数量
        private int xiaochang_wood_cost = 0;          // 校场升级所需木材数量
        private int weisuo_wood_cost = 0;             // 游骑卫所升级所需木材数量
        private int shuyuan_wood_cost = 0;            // 双陵书院升级所需木材数量

        /// <summary>
        /// 初始化霸业建筑数据
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// 显示/隐藏容器
        /// </summary>
        /// <param name="flag"></param>
        public void Show(bool flag)
        {
            // The flag is compared with activeSelf first, so SetActive is called only when the
            // state actually changes.
            if (this.gameObject.activeSelf != flag)
                this.gameObject.SetActive(flag);
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        private void FillData(HegemonyBuildingType buildType)
        {
            // Passing true includes inactive children, so locked items are still found. Items are
            // indexed by hierarchy order, and that order must line up with the building types.
            HegemonyItem[] item_container = this.GetComponentsInChildren<HegemonyItem>(true);

            // A building type with no config entry leaves its item exactly as it was.
            if (GameObj.Configs.HegemonyCfgHelper.Instance.build_data_.ContainsKey((sbyte)buildType))
            {
                HegemonyBuildCfgData data = GameObj.Configs.HegemonyCfgHelper.Instance.build_data_[(sbyte)buildType];
                // Maps the building type's numeric value to a child slot by subtracting one, so a
                // value of 3 selects item_container[2]. The level-up handlers use the fixed slots
                // 0 to 3, so the enum values and the child order must agree.
                int i = (sbyte)buildType - 1;
                Map<sbyte, HegemonyBuildData> buildings = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
                // A building counts as locked here when the player's builds_ has no record for it;
                // the player's level is not compared. The label shows open_build_level_ from
                // config.
                if (!buildings.ContainsKey((sbyte)buildType))
                {
                    item_container[i].lockSprite.gameObject.SetActive(true);
                    item_container[i].lockLevel.text = "君主等级" + data.open_build_level_.ToString() + "级开启";
                    item_container[i].lockLevel.gameObject.SetActive(true);
                    item_container[i].lockBackground.gameObject.SetActive(true);
                    item_container[i].lockStatus.SetActive(true);
                    item_container[i].openStatus.SetActive(false);
                }
                else
                {
                    item_container[i].lockSprite.gameObject.SetActive(false);
                    item_container[i].lockLevel.gameObject.SetActive(false);
                    item_container[i].lockBackground.gameObject.SetActive(false);
                    item_container[i].lockStatus.SetActive(false);
                    item_container[i].openStatus.SetActive(true);
                    item_container[i].itemName.text = data.name_;

                    // Finds the record by walking the map with Begin/Next. If nothing matches,
                    // building stays null and the level-1 fallback below is used, even though
                    // ContainsKey passed.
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

                    if (building == null)
                    {
                        // Fallback case: shows the config for level 1 and a displayed level of
                        // "1".
                        BuildProduceData level_data = data.level_data_[1];
                        int domainamount = level_data.servant_adv_attr_[(sbyte)ServantAddAttrType.DOMAIN];
                        item_container[i].defendAddLabel_1.text = domainamount.ToString();
                        // Entry 0 of level_up_expend_ is used as the wood cost, both for display
                        // and for the affordability check.
                        item_container[i].levelUpCost.text = level_data.level_up_expend_[0].ToString();
                        woodCost = level_data.level_up_expend_[0];
                        item_container[i].itemLevel.text = "1";
                    }
                    else
                    {
                        // Uses the config entry for the building's current level. Its
                        // level_up_expend_[0] is the cost shown for the next upgrade.
                        BuildProduceData level_data = data.level_data_[building.level_];
                        int domainamount = level_data.servant_adv_attr_[(sbyte)ServantAddAttrType.DOMAIN];
                        item_container[i].defendAddLabel_1.text = domainamount.ToString();
                        item_container[i].levelUpCost.text = level_data.level_up_expend_[0].ToString();
                        woodCost = level_data.level_up_expend_[0];
                        item_container[i].itemLevel.text = building.level_.ToString();
                    }

                    // Copies the cost into the field that the matching level-up handler reads.
                    // JUNJIYIN maps to weisuo_wood_cost.
                    if (buildType == HegemonyBuildingType.SHUAIYIN)
                    {
                        shuaiying_wood_cost = woodCost;
                    }
                    else if (buildType == HegemonyBuildingType.XIAOCHANG)
                    {
                        xiaochang_wood_cost = woodCost;
                    }
                    else if (buildType == HegemonyBuildingType.JUNJIYIN)
                    {
                        weisuo_wood_cost = woodCost;
                    }
                    else if (buildType == HegemonyBuildingType.SHUYUAN)
                    {
                        shuyuan_wood_cost = woodCost;
                    }

                    // The wood item id is entry 1 of produce_item_class_id_. The level-up handlers
                    // read the same entry.
                    int wood_id = GameObj.Configs.HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[1];
                    int wood_amount = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(wood_id);
                    // Unaffordable upgrades get a grey button, red cost text and a disabled
                    // UIButtonScale on the button's parent. This is only visual; the handlers
                    // repeat the wood check on click.
                    if (wood_amount < woodCost)
                    {
                        item_container[i].levelUpBtn.color = Color.gray;          // 升级按钮灰色
                        item_container[i].levelUpCost.color = Color.red;
                        item_container[i].levelUpBtn.gameObject.transform.parent.GetComponent<UIButtonScale>().enabled = false;
                    }
                    else
                    {
                        item_container[i].levelUpBtn.color = Color.white;
                        item_container[i].levelUpCost.color = Color.white;
                        item_container[i].levelUpBtn.gameObject.transform.parent.GetComponent<UIButtonScale>().enabled = true;
                    }
                    // woodNum is written only when a record exists. Flush goes SHUAIYIN,
                    // XIAOCHANG, JUNJIYIN, SHUYUAN, so the last of these with a record decides
                    // whether it shows the wood count or the max-level text.
                    if(building!=null)
                    {
                        if(building.level_==data.max_level_)
                        {
                            this.woodNum.text = "等级已达上限";
                        }
                        else
                        {
                            this.woodNum.text = wood_amount.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Flush()
        {
            // 帅印
            FillData(HegemonyBuildingType.SHUAIYIN);
            // 校场
            FillData(HegemonyBuildingType.XIAOCHANG);
            // 骑卫
            FillData(HegemonyBuildingType.JUNJIYIN);
            // 书院
            FillData(HegemonyBuildingType.SHUYUAN);

        }

        /// <summary>
        /// 升级帅印
        /// </summary>
        /// <param name="sender"></param>
        private void OnLevelUpShuaiYin(UserInterface.Controls.UIEventDispatcher sender)
        {
            // Re-reads the live wood count and compares it with the cost cached by the last Flush.
            // No wood is deducted and nothing is refreshed here; that is left to whoever handles
            // the raised event.
            int wood_id = GameObj.Configs.HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[1];
            int wood_amount = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(wood_id);
            if (wood_amount >= shuaiying_wood_cost)
            {
                HegemonyItem[] item_container = this.GetComponentsInChildren<HegemonyItem>(true);
                // Slot 0 is hard-wired to this building, matching the type-minus-one mapping used
                // in FillData.
                item_container[0]._build_level_up.Play(true);
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, (sbyte)HegemonyBuildingType.SHUAIYIN);
            }
        }

        /// <summary>
        /// 升级校场
        /// </summary>
        /// <param name="sender"></param>
        private void OnLevelUpXiaoChang(UserInterface.Controls.UIEventDispatcher sender)
        {
            int wood_id = GameObj.Configs.HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[1];
            int wood_amount = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(wood_id);
            if (wood_amount >= xiaochang_wood_cost)
            {
                HegemonyItem[] item_container = this.GetComponentsInChildren<HegemonyItem>(true);
                // Same check as the handler above, using slot 1 and xiaochang_wood_cost.
                item_container[1]._build_level_up.Play(true);
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, (sbyte)HegemonyBuildingType.XIAOCHANG);
            }
        }

        /// <summary>
        /// 升级游骑卫所
        /// </summary>
        /// <param name="sender"></param>
        private void OnLevelUpJunJiYin(UserInterface.Controls.UIEventDispatcher sender)
        {
            int wood_id = GameObj.Configs.HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[1];
            int wood_amount = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(wood_id);
            if (wood_amount >= weisuo_wood_cost)
            {
                HegemonyItem[] item_container = this.GetComponentsInChildren<HegemonyItem>(true);
                // Slot 2 pairs with JUNJIYIN and weisuo_wood_cost.
                item_container[2]._build_level_up.Play(true);
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, (sbyte)HegemonyBuildingType.JUNJIYIN);
            }
        }

        /// <summary>
        /// 升级双陵书院
        /// </summary>
        /// <param name="sender"></param>
        private void OnLevelUpShuYuan(UserInterface.Controls.UIEventDispatcher sender)
        {
            int wood_id = GameObj.Configs.HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[1];
            int wood_amount = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(wood_id);
            if (wood_amount >= shuyuan_wood_cost)
            {
                HegemonyItem[] item_container = this.GetComponentsInChildren<HegemonyItem>(true);
                // Slot 3 pairs with SHUYUAN and shuyuan_wood_cost.
                item_container[3]._build_level_up.Play(true);
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, (sbyte)HegemonyBuildingType.SHUYUAN);
            }
        }

        /// <summary>
        /// 进入帅印
        /// </summary>
        /// <param name="sender"></param>
        private void OnEnterShuaiYin(UserInterface.Controls.UIEventDispatcher sender)
        {
            // Passes the building type as an sbyte argument to HegemonySliderWindow.
            UIManager.Show<UserInterface.Windows.Common.HegemonySliderWindow>((sbyte)HegemonyBuildingType.SHUAIYIN);
        }

        /// <summary>
        /// 进入校场
        /// </summary>
        /// <param name="sender"></param>
        private void OnEnterXiaoChang(UserInterface.Controls.UIEventDispatcher sender)
        {
            UIManager.Show<UserInterface.Windows.Common.HegemonySliderWindow>((sbyte)HegemonyBuildingType.XIAOCHANG);
        }

        /// <summary>
        /// 进入骑卫
        /// </summary>
        /// <param name="sender"></param>
        private void OnEnterJunJiYin(UserInterface.Controls.UIEventDispatcher sender)
        {
            UIManager.Show<UserInterface.Windows.Common.HegemonySliderWindow>((sbyte)HegemonyBuildingType.JUNJIYIN);
        }

        /// <summary>
        /// Same as the other enter handlers, for SHUYUAN.
        /// </summary>
        private void OnEnterShuYuan(UserInterface.Controls.UIEventDispatcher sender)
        {
            UIManager.Show<UserInterface.Windows.Common.HegemonySliderWindow>((sbyte)HegemonyBuildingType.SHUYUAN);
        }
    }
}
