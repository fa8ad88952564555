/*
 * Drives the hegemony camp panel for the BUILD_SHUAIYIN building. Flush reads the local player's
 * build data and the hegemony config to show the level, wood stock, upgrade cost, tax cooldown,
 * stored resources, reward icons for the player's score segment and progress toward the next
 * segment. Flush also caches the upgrade cost in levelUpWoodCost and the cooldown in cdTimeVar,
 * which OnLevelUpShuaiYin and Update then use, so Flush must run before either gives meaningful
 * results. Init gives the reward icons their slot numbers and click handler. OnClickCell maps
 * those slots back to the same config entries that Flush displayed.
 */
using UnityEngine;
using System;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Controls;

using CoreSystem;
using CoreSystem.Basis;
using GameObj;
using GameObj.Components;
using GameData;
using GameObj.Configs;
using GameObj.Assistant;
using UserInterface.Data;
using UserInterface.Windows.Common;
using UserInterface.Windows.Window;


namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/HegemonyCampTemplate")]
    public class HegemonyCampTemplate : UIDataSource
    {
        public UILabel buildingLevel = null; //建筑等级
        public UILabel buildingLevelUpCost = null; //升级消耗文字
        public UIGridItem rainforceServant = null;       //增援侍从图标
        public UILabel buildingBuff = null; //建筑加成图标
        public UILabel resSilver = null; //资源数量
        public GameObject resRewardIconList = null; //资源图标列表
        public UISprite btnTax = null; //收税按钮
        public UILabel cdTax = null; //收税冷却时间显示文本
        public UILabel myPoint = null; //自己的争霸积分图标
        public UISprite levelUpBtn = null; //升级按钮

        /// <summary>
        /// Remaining tax cooldown in seconds. Flush sets it and Update counts it down once per
        /// second.
        /// </summary>
        private long cdTimeVar = 0; //冷却时间变量

        public UIWindow curWin = null;
        
        public UIPlayTween buildingLevelUpEffect = null; //升级的时候的特效
        public UILabel takeTax = null;
        public UILabel haveWood = null;

        public UILabel pointDesc1 = null;
        public UILabel pointDesc2 = null;
        public UISlider slider = null;
        public UITexture pointDescTex1 = null;
        public UITexture pointDescTex2 = null;

        /// <summary>
        /// Seconds accumulated since Update last ticked the cooldown; it is reset to 0 at each
        /// tick.
        /// </summary>
        private float        elapseTime = 0;

        /// <summary>
        /// Wood needed for the next level, read by Flush from key 0 of level_up_expend_ and checked
        /// by OnLevelUpShuaiYin. It stays 0 until Flush has run.
        /// </summary>
        long levelUpWoodCost = 0; //升级罗技木消耗

        public void Init()
        {
            // Passing true includes inactive children, so every icon gets a slot equal to its
            // child order, matching icons[i] in Flush.
            UIGridItem[] icons = resRewardIconList.GetComponentsInChildren<UIGridItem>(true);
            for (int i = 0; i < icons.Length; ++i)
            {
                icons[i].Solt = i;
                icons[i].onClickEvent += OnClickCell;
            }
        }

        private void OnClickCell(int slot)
        {
            HegemonyCfg hegemonyCfg = GameObj.Configs.HegemonyCfgHelper.Instance as HegemonyCfg;
            Map<short, HegemonyScoreSegment> rewardDatas = hegemonyCfg.misc_data_.hegemony_score_segment; //奖励数据
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            HegemonyComponent hegemonyComponent = player.GetHegemonyComponent();
            short score = hegemonyComponent.hegemony_data.point_;

            int itemId = 0;
            long itemCount = 0;

            // Finds the segment with _min <= score < _max and takes the slot-th entry of its
            // reward map. It counts in the same iteration order that Flush used to fill icons[i].
            // Example: slot 1 with entries A, B, C gives B. If no segment or entry matches, itemId
            // and itemCount stay 0.
            rewardDatas.Begin();
            while (rewardDatas.Next())
            {
                if (score >= rewardDatas.Value._min && score < rewardDatas.Value._max)
                {
                    var data = rewardDatas.Value._data;
                    int i = 0;
                    data.Begin();
                    while (data.Next())
                    {
                        if (i == slot)
                        {
                            itemId = data.Key;
                            itemCount = data.Value; //礼包数量
                        }
                        i++;
                    }
                }
            }
            
            // The item type decides which popup opens; types other than equip, item and talent
            // open nothing. The count is cast from long to int for display.
            ItemCfgDataHelper helper = GameObj.Configs.ItemCfgHelper.Instance.Get(itemId);
            if (helper.data.item_type_ == (sbyte)_eItemClassType.EQUIP)
            {
                ItemDataBase itemData = ItemFactory.CreateEquip(itemId, helper.data.quality_);
                itemData.count_ = (int) itemCount;

                UIManager.Show<EquipPopUpWindow>(new object[] { itemData, 2 });
            }
            else if (helper.data.item_type_ == (sbyte)_eItemClassType.ITEM)
            {
                ItemDataBase itemData = ItemFactory.CreateItem(itemId, (int) helper.data.quality_, 0);
                itemData.count_ = (int) itemCount;
                UIManager.Show<ItemPopUpWindow>(new object[] {itemData, 2});
            }
            else if (helper.data.item_type_ == (sbyte)_eItemClassType.TALENT)
            {
                ItemDataBase itemData = TalentCfgHelper.Instance.CreateTalentItemData(itemId, (short) helper.data.quality_);
                itemData.count_ = (int) itemCount;
                UIManager.Show<TalentPopUpWindow>(
                    new object[] { new TalentPopUpWindowData( 1,
                                                              itemData, 
                                                              TalentPopUpWindowData.ITEM_POS_OTHER, 
                                                              TalentPopUpWindowData.BUTTON_TYPE_CLOSE,
                                                              null )});
            }
        }

        public void Show(bool flag)
        {
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
        }

        private void OnOpenRank(UIEventDispatcher sender)
        {
            // Opens the total ranking window with argument 2.
            UIManager.Show<TotalRankWindow>(new object[] {2});
        }

        private void OnGainRes(UIEventDispatcher sender)
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            int iHegemonyLocked = player.GetHegemonyComponent().hegemony_data.lock_;
            // A lock_ of 0 lets the gain event be raised. Any other value shows a tip saying the
            // player is under attack instead.
            if (iHegemonyLocked == 0)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_GAIN_RES,
                                                       new object[] {(sbyte) BuildTypes.BUILD_SHUAIYIN});
            }
            else
            {
                FlyTipsWindow.PushFlyTips("你正在被攻击");
            }
        }

        private void OnLevelUpShuaiYin(UIEventDispatcher sender)
        {
            // The wood is the item configured in produce_item_class_id_ as this building's
            // product.
            int woodClassId = (GameObj.Configs.HegemonyCfgHelper.Instance as HegemonyCfg).misc_data_.produce_item_class_id_[(sbyte)BuildTypes.BUILD_SHUAIYIN];   
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            int woodNum = player.GetItemCount(woodClassId);
            
            // Compares against the cost cached by the last Flush; before any Flush that cost is 0,
            // so any wood count passes. The effect plays before the level-up event is raised.
            if (woodNum >= levelUpWoodCost)
            {
                buildingLevelUpEffect.Play(true); //播放效果
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, new object[] { (sbyte)BuildTypes.BUILD_SHUAIYIN });
            }
        }

        public void Update()
        {
            // Time.deltaTime accumulates until at least one second has passed. Then the cooldown
            // drops by one second and the label is redrawn. Resetting to 0 discards any part
            // beyond one second.
            elapseTime += Time.deltaTime; //每帧时间累加
            if (elapseTime >= 1)
            {
                // The countdown stops at 0 and never goes negative.
                if (cdTimeVar > 0)
                {
                    cdTimeVar = cdTimeVar - 1;
                }

                cdTax.text = ConvertTimeFormatCustom(cdTimeVar);
                elapseTime = 0;
            }
        }

        public void Flush()
        {
            Map<sbyte, HegemonyBuildData> campBuildDatas = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;

            HegemonyBuildCfgData campBuildCfgData = (GameObj.Configs.HegemonyCfgHelper.Instance as HegemonyCfg).build_data_[(sbyte) BuildTypes.BUILD_SHUAIYIN]; //大厅配置数据

            HegemonyBuildData campBuildData = null; //大厅建筑数据

            // Looks up this building's entry by key. If the player has none, Flush logs an error
            // and leaves the panel as it was.
            campBuildDatas.Begin();
            while (campBuildDatas.Next())
            {
                if (campBuildDatas.Key == (sbyte) BuildTypes.BUILD_SHUAIYIN)
                {
                    campBuildData = campBuildDatas.Value;
                    break;
                }
            }

            if (campBuildData == null)
            {
                Debug.LogError("争霸建筑数据不存在,检查争霸建筑配档数据!");
                return;
            }

            BuildProduceData buildProduceData = null;

            if (campBuildData == null)
            {
                buildProduceData = campBuildCfgData.level_data_[1];
            }
            else
            {
                // Per-level config is indexed by the current building level, so that level must
                // exist as a key in level_data_.
                buildProduceData = campBuildCfgData.level_data_[campBuildData.level_];
            }

            buildingLevel.text = campBuildData.level_.ToString() + "级"; //建筑等级
            int shuaiYinWoodItemId = (GameObj.Configs.HegemonyCfgHelper.Instance as HegemonyCfg).misc_data_.produce_item_class_id_[(sbyte) BuildTypes.BUILD_SHUAIYIN]; //罗技木材针对存储资源的item id
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            int shuaiYinWood = player.GetItemCount(shuaiYinWoodItemId);

            haveWood.text = shuaiYinWood.ToString();

            // Key 0 of level_up_expend_ is the wood cost shown on the upgrade label.
            levelUpWoodCost = buildProduceData.level_up_expend_[(sbyte)0];
            buildingLevelUpCost.text = levelUpWoodCost.ToString(); //提示需要多少木材

            // With too little wood, the button turns gray, the cost turns red and the button's
            // scale effect is disabled. Otherwise all three are set back to white and enabled.
            if (shuaiYinWood < levelUpWoodCost)
            {
                levelUpBtn.color = Color.gray; //消耗物品不足，设置btn为灰色
                buildingLevelUpCost.color = Color.red; //消耗物品不足，设置文字为红色
                levelUpBtn.gameObject.GetComponent<UIButtonScale>().enabled = false;
            }
            else
            {
                levelUpBtn.color = Color.white; //消耗物品充足，设置btn为白色
                buildingLevelUpCost.color = Color.white; //消耗物品充足，设置文字为白色
                levelUpBtn.gameObject.GetComponent<UIButtonScale>().enabled = true;
            }

            long serverTime = GetServerTime();
            // Remaining cooldown = last gain time + gain_cd_limit_ hours in seconds − current
            // server time. Example: last gain 1000, limit 2 and server time 5000 give 1000 + 7200
            // − 5000 = 3200 seconds, shown as 00:53:20. A result of exactly 0 still counts as
            // cooling down.
            long cd = campBuildData.last_gain_time_ + campBuildCfgData.gain_cd_limit_ * 60 * 60 - serverTime;
            if (cd >= 0)
            {
                cdTax.text = ConvertTimeFormatCustom(cd);
                cdTax.gameObject.SetActive(true);
                cdTimeVar = cd;
                btnTax.color = Color.gray; //在CD中,设置为灰色
                // The take-tax label sits at x −181 while the countdown shows and at x −45 when it
                // is hidden; y and z are kept.
                takeTax.gameObject.transform.localPosition = new Vector3(-181, takeTax.gameObject.transform.localPosition.y, takeTax.gameObject.transform.localPosition.z);
            }
            else
            {
                cdTax.gameObject.SetActive(false);

                btnTax.color = Color.white; //不在CD中，设置为白色
                takeTax.gameObject.transform.localPosition = new Vector3(-45, takeTax.gameObject.transform.localPosition.y, takeTax.gameObject.transform.localPosition.z);
            }

            // This text is overwritten near the end of Flush with score/total.
            myPoint.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.point_.ToString();


            long usedResCount = 0;
            // Uses the stored resource under key 0, or 0 when the warehouse has no such key.
            if (campBuildData.resources_warehouse_.ContainsKey((sbyte)0))
            {
                usedResCount = campBuildData.resources_warehouse_[(sbyte)0];
            }

            resSilver.text = usedResCount.ToString() + "/次";

            // The GAIN_PER entry of this level's servant attribute bonuses is shown as the
            // building buff.
            int campBuff = buildProduceData.servant_adv_attr_[(sbyte) ServantAddAttrType.GAIN_PER];
            buildingBuff.text
                = "+ " + campBuff.ToString();

            //奖励数量图标
            HegemonyCfg hegemonyCfg = GameObj.Configs.HegemonyCfgHelper.Instance as HegemonyCfg;
            Map<short, HegemonyScoreSegment> rewardDatas = hegemonyCfg.misc_data_.hegemony_score_segment; //奖励数据
            LocalPlayer player1 = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            HegemonyComponent hegemonyComponent = player1.GetHegemonyComponent();
            short score = hegemonyComponent.hegemony_data.point_;
            UIGridItem[] icons = resRewardIconList.GetComponentsInChildren<UIGridItem>(true);

            // Fills icons in order for the first segment that contains the score, then stops.
            // There must be at least as many icons as entries in that segment's reward map.
            // Talents use ShowTalentInfo and the other types use ShowItemInfo, and the count is
            // shown for every entry.
            rewardDatas.Begin();
            while (rewardDatas.Next())
            {
                if (score >= rewardDatas.Value._min && score < rewardDatas.Value._max)
                {
                    var data = rewardDatas.Value._data;
                    int i = 0;
                    data.Begin();
                    while (data.Next())
                    {
                        icons[i].SetWindow(curWin);

                        ItemCfgDataHelper helper = GameObj.Configs.ItemCfgHelper.Instance.Get(data.Key);

                        if (helper.data.item_type_ == (sbyte)_eItemClassType.EQUIP)
                        {
                            ItemDataBase itemData = ItemFactory.CreateEquip(data.Key, helper.data.quality_);
                            icons[i].ShowItemInfo(itemData, 9);
                        }
                        else if (helper.data.item_type_ == (sbyte)_eItemClassType.ITEM)
                        {
                            ItemDataBase itemData = ItemFactory.CreateItem(data.Key, (int)helper.data.quality_, 0);
                            icons[i].ShowItemInfo(itemData, 9);
                        }
                        else if (helper.data.item_type_ == (sbyte)_eItemClassType.TALENT)
                        {
                            ItemDataBase itemData = TalentCfgHelper.Instance.CreateTalentItemData(data.Key, (short)helper.data.quality_);
                            icons[i].ShowTalentInfo(itemData);
                        }

                        icons[i].SetNum((int) data.Value, false);
                        icons[i].ShowNum(true);

                        i++;
                    }

                    break;
                }
            }
            //显示积分图标
            string path = "Textures/UI/Text/";

            // pointTotal becomes the _max of the segment that follows the player's segment in
            // iteration order, and that segment's description and texture fill the second slot.
            // Example: with segments [0,100) and [100,300) and a score of 40, the first slot shows
            // [0,100), pointTotal is 300 and the slider sits at 40/300. When the score is in the
            // last segment or in none, pointTotal stays 0.
            long pointTotal = 0;
            
            bool isMeet = false;
            rewardDatas.Begin();
            while (rewardDatas.Next())
            {
                if (isMeet == true)
                {
                    pointTotal = rewardDatas.Value._max;

                    pointDesc2.text = rewardDatas.Value._desc;

                    curWin.RequestLoad(path + rewardDatas.Value._path, pointDescTex2);

                    break;
                }
                
                if (score >= rewardDatas.Value._min && score < rewardDatas.Value._max && isMeet == false)
                {
                    pointDesc1.text = rewardDatas.Value._desc;

                    curWin.RequestLoad(path + rewardDatas.Value._path, pointDescTex1);

                    isMeet = true;
                }
            }
            
            // This is floating-point division, so a pointTotal of 0 yields infinity or NaN instead
            // of an exception.
            double percent = (double)score / (double)pointTotal;
            myPoint.text = score.ToString() + "/" + pointTotal.ToString();
            slider.sliderValue = (float)percent;

            // Called after both texture requests have been made on curWin.
            curWin.BeginLoad();
        }

        private long GetServerTime()
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            // Server time is estimated as the player's login time plus the seconds since local
            // login. Convert.ToInt64 rounds the float difference to the nearest whole number, so
            // 120.6 seconds adds 121.
            return player.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
        }

        private string ConvertTimeFormatCustom(long t)
        {
            // Zero and negative values print as all zeros.
            if (t <= 0)
            {
                return "00:00:00";
            }
            
            string sTime = "";

            // Splits the seconds into zero-padded hours, minutes and seconds. Example: 3725 gives
            // 1 h, 2 min and 5 s, so 01:02:05. Hours are not capped, so 360000 gives 100:00:00.
            long h = t/3600;
            if (h < 10)
            {
                sTime += "0" + h.ToString();
            }
            else
            {
                sTime += h.ToString();
            }

            sTime += ":";

            long m = t % 3600 / 60;

            if (m < 10)
            {
                sTime += "0" + m.ToString();
            }
            else
            {
                sTime += m.ToString();
            }

            sTime += ":";


            long s = t % 3600 % 60;


            if (s < 10)
            {
                sTime += "0" + s.ToString();
            }
            else
            {
                sTime += s.ToString();
            }

            return sTime;
        }
    }
}
