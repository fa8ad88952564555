/*
 * Shows the state of one hegemony building in a panel and lets the player collect its stored
 * output. The panel object's name picks the building type: objects named
 * BHegemonyXiaoChangTemplate, CHegemonyXiaoChangTemplate and DHegemonyXiaoChangTemplate give 2, 3
 * and 4. FlushData looks that type up in the local player's building map and in the building
 * config, fills the rate, storage, level and item labels, and starts two countdowns. Update ticks
 * those countdowns once per second. OnGainRes checks the attack lock and the gain cooldown before
 * opening the reward window, and IsResEnableGain repeats the cooldown test as a static check.
 */
using GameObj;
using System;

using UserInterface.Controls;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Assistant;
using GameData;
using UserInterface.Data;
using CoreSystem.Basis;
using UnityEngine;
using GameObj.Configs;
using GameObj.Assistant;

namespace UserInterface.Windows.Common
{
     [AddComponentMenu("SylaNo/UIElement/HegemonyXiaoChangTemplate")]
     public class HegemonyXiaoChangTemplate : UIDataSource
     {
         public UILabel outResSpeedMoney = null;
         public UILabel outResSpeedWood = null;
         public UILabel inResMoney = null;
         public UILabel inResWodd = null;
         public UILabel cdTime = null;
         public UILabel defendCdTime = null;
          
       

         public UITexture buildTex = null;
         public UIListView listView = null;
         public UIWindow curWindow = null;
         public UILabel exeNum = null;
         /// <summary>
         /// Seconds left on the protection countdown; FlushData sets it and Update counts it down,
         /// never below 0.
         /// </summary>
         long defendCdTimeVar = 0;
         /// <summary>
         /// Seconds left until the next gain is allowed; FlushData sets it only while the cooldown
         /// runs, and Update counts it down.
         /// </summary>
         long CdTimeVar = 0;
         /// <summary>
         /// Frame time accumulated since the last one-second tick in Update.
         /// </summary>
         float elapseTime = 0;
         public GameObject labelContainer = null;
         public GameObject cdtimeContainer = null;
         public GameObject enableGain = null;
         public UISprite gainBtn = null;
         public UILabel curLevel = null;
         public UIGridItem res_item = null;
         public void Init()
         {

         }
         /// <summary>
         /// Handler for the gain button. It opens HegemonyRewardGainWindow only when lock_ is 0 and
         /// the cooldown has passed. It passes the build type, the stored amounts of resource keys
         /// 0 and 1, and the building's extra stock.
         /// </summary>
         private void OnGainRes(UIEventDispatcher sender)
         {
             // Any other object name leaves build_type at 0, so both lookups below search for key
             // 0.
             sbyte build_type = 0;
             if(gameObject.name == "BHegemonyXiaoChangTemplate")
             {
                 build_type = 2;
             }
             else if(gameObject.name == "CHegemonyXiaoChangTemplate")
             {
                 build_type = 3;
             }
             else if(gameObject.name == "DHegemonyXiaoChangTemplate")
             {
                 build_type = 4;
             }
             // A non-zero lock_ blocks gaining and shows a tip instead.
             if (DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.lock_ ==0)
             {
                 Map<sbyte, HegemonyBuildData> build_data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;

                 HegemonyBuildData data = null;
                 HegemonyBuildCfgData c_data = null;

                 // Walks the map with Begin and Next until a key equals the build type; with no
                 // match, data stays null.
                 build_data.Begin();
                 while (build_data.Next())
                 {
                     if (build_data.Key == build_type)
                     {
                         data = build_data.Value;
                         break;
                     }
                 }
                 HegemonyCfgHelper.Instance.build_data_.Begin();
                 while(HegemonyCfgHelper.Instance.build_data_.Next())
                 {
                     if(HegemonyCfgHelper.Instance.build_data_.Key == build_type)
                     {
                         c_data = HegemonyCfgHelper.Instance.build_data_.Value;
                         break;
                     }
                 }

                // A missing building ends the click without any message.
                if (data == null)
                    return;
                long stored0 = 0;
                 long stored1 = 0;
                 if (data.resources_warehouse_.ContainsKey(0))
                 {
                     stored0 = (long)data.resources_warehouse_[0];
                 }
                 if (data.resources_warehouse_.ContainsKey(1))
                 {
                     stored1 = (long)data.resources_warehouse_[1];
                 }

                 // Chooses the extra warehouse key: XIAOCHANG reads 2, JUNJIYIN reads 4 and
                 // SHUYUAN reads 3; any other type keeps 0, which reads the same stock as key 0.
                 sbyte exeType = 0;
                 if (build_type == (sbyte)HegemonyBuildingType.XIAOCHANG)
                 {
                     exeType = 2;
                 }
                 else if (build_type == (sbyte)HegemonyBuildingType.JUNJIYIN)
                 {
                     exeType = 4;
                 }
                 else if (build_type == (sbyte)HegemonyBuildingType.SHUYUAN)
                 {
                     exeType = 3;
                 }
                 long storedExtra = 0;
                 if (data.resources_warehouse_.ContainsKey(exeType))
                 {
                     storedExtra = data.resources_warehouse_[exeType];
                 }


                 long serverTime = GetServerTime();
                 // gain_cd_limit_ is in hours, so it is scaled by 3600. For example, a last gain
                 // at 1000, a 2-hour limit and a server time of 8000 give 1000 + 7200 - 8000 = 200
                 // seconds still to wait.
                 long cd = data.last_gain_time_ + c_data.gain_cd_limit_ * 60 * 60 - serverTime;
                 // A result of exactly 0 still counts as cooling down; gaining needs a negative
                 // value, the same rule FlushData and IsResEnableGain use.
                 if(cd >=0)
                 {
                     FlyTipsWindow.PushFlyTips("CD中");
                 }
                 else
                 {
                     UIManager.Show<HegemonyRewardGainWindow>(build_type, stored0, stored1, storedExtra);
                 }
             }
             else
             {
                 FlyTipsWindow.PushFlyTips("你正在被攻击");
             }
         }
         /// <summary>
         /// Toggles the panel only when its current state differs from flag.
         /// </summary>
         public void Show(bool flag)
         {
             if (gameObject.activeSelf != flag)
                 gameObject.SetActive(flag);
         }
         /// <summary>
         /// Estimates server time as the login time plus the client seconds elapsed since local
         /// login, rounded to a whole number by Convert.ToInt64; FlushData and OnGainRes both rely
         /// on it.
         /// </summary>
         long GetServerTime()
         {
             LocalPlayer pinstance = DataProvider.SceneObjProvider.GetRealLocalPlayer();
             return pinstance.GetLoginTime() + System.Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
         }
         /// <summary>
         /// Formats seconds as HH:MM:SS, padding each part to two digits; zero or negative input
         /// gives 00:00:00. For example, 3725 gives 01:02:05, and 360000 gives 100:00:00 because
         /// hours are not capped.
         /// </summary>
         string ConvertTimeFormatCustom(long t)
         {
             if (t <= 0)
                 return "00:00:00";
             string str = "";
             long h = t / 3600;
             if (h < 10)
             {
                 str = str + "0" + h.ToString();
             }
             else
             {
                 str = str + h.ToString();
             }
             str += ":";

             long m = (t % 3600) / 60;
             if (m < 10)
             {
                 str = str + "0" + m.ToString();
             }
             else
             {
                 str = str + m.ToString();
             }
             str += ":";
             long _s = (t % 3600) % 60;
             if (_s < 10)
             {
                 str = str + "0" + _s.ToString();
             }
             else
             {
                 str = str + _s.ToString();
             }
             return str;

         }
         /// <summary>
         /// Same formatting as ConvertTimeFormatCustom, callable without a panel instance.
         /// </summary>
         public static string ConvertTimeFormatCustomStatic(long t)
         {
             if (t <= 0)
                 return "00:00:00";
             string str = "";
             long h = t / 3600;
             if (h < 10)
             {
                 str = str + "0" + h.ToString();
             }
             else
             {
                 str = str + h.ToString();
             }
             str += ":";

             long m = (t % 3600) / 60;
             if (m < 10)
             {
                 str = str + "0" + m.ToString();
             }
             else
             {
                 str = str + m.ToString();
             }
             str += ":";
             long _s = (t % 3600) % 60;
             if (_s < 10)
             {
                 str = str + "0" + _s.ToString();
             }
             else
             {
                 str = str + _s.ToString();
             }
             return str;

         }
         /// <summary>
         /// Refreshes every label from the current player and config data. Call it again when the
         /// building data changes, because Update only ticks the two countdown texts.
         /// </summary>
         public void FlushData()
         {
             sbyte build_type = 0;
             if (gameObject.name == "BHegemonyXiaoChangTemplate")
             {
                 build_type = 2;
                 // The produced item class for this building type comes from the config table; a
                 // one-count item is built from it and shown in res_item without its number or
                 // name.
                 int class_id = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[build_type];
                 ItemDataBase item = ItemFactory.CreateItem(class_id, 1);
                 res_item.SetWindow(curWindow);
                 res_item.ShowNum(false);
                 res_item.ShowName(false);
                 res_item.ShowItemInfo(item, 9);
             }
             else if (gameObject.name == "CHegemonyXiaoChangTemplate")
             {
                 build_type = 3;
                 int class_id = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[build_type];
                 ItemDataBase item = ItemFactory.CreateItem(class_id, 1);
                 res_item.SetWindow(curWindow);
                 res_item.ShowNum(false);
                 res_item.ShowName(false);
                 res_item.ShowItemInfo(item, 9);
             }
             else if (gameObject.name == "DHegemonyXiaoChangTemplate")
             {
                 build_type = 4;
                 int class_id = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[build_type];
                 ItemDataBase item = ItemFactory.CreateItem(class_id, 1);
                 res_item.SetWindow(curWindow);
                 res_item.ShowNum(false);
                 res_item.ShowName(false);
                 res_item.ShowItemInfo(item, 9);
             }
            
             // Same lookup as in OnGainRes: data comes from the player's buildings and c_data from
             // the config, both keyed by build type.
             Map<sbyte,HegemonyBuildData> build_data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;

             HegemonyBuildData data = null;
             HegemonyBuildCfgData c_data = null;
            

             build_data.Begin();
             while (build_data.Next())
             {
                 if(build_data.Key == build_type)
                 {
                     data = build_data.Value;
                     break;
                 }
             }
             HegemonyCfgHelper.Instance.build_data_.Begin();
             while (HegemonyCfgHelper.Instance.build_data_.Next())
             {
                 if (HegemonyCfgHelper.Instance.build_data_.Key == build_type)
                 {
                     c_data = HegemonyCfgHelper.Instance.build_data_.Value;
                     break;
                 }
             }
             // With building data present, the labels use the building's current level; produce
             // key 1 feeds the wood label and key 0 feeds the money label.
             if (data != null)
             {
                     outResSpeedWood.text = c_data.level_data_[(short)data.level_].produce_unit_[(sbyte)1].ToString() + "/小时";
                     outResSpeedMoney.text = c_data.level_data_[(short)data.level_].produce_unit_[(sbyte)0].ToString() + "/小时";
                   
             
                 long serverTime = GetServerTime();
                 long protectTime = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.protect_time_;
                 // The protection label is written only while protection is active; otherwise only
                 // the counter is zeroed, and Update writes 00:00:00 on its next tick.
                 if (protectTime > serverTime)
                 {
                     long cdTimeLeft = protectTime - serverTime;
                     defendCdTime.text = ConvertTimeFormatCustom(cdTimeLeft);
                     defendCdTimeVar = cdTimeLeft;

                 }
                 else
                 { 
                     defendCdTimeVar = 0;
                 }
                 // At 0 or above, the countdown shows, enableGain hides, and the button is grayed
                 // with its UIButtonScale turned off; below 0 all of these are reversed.
                 long cd = data.last_gain_time_ + c_data.gain_cd_limit_ * 60 * 60 - serverTime;
                 if (cd >= 0)
                 {
                     cdTime.text = ConvertTimeFormatCustom(cd);
                     CdTimeVar = cd;
                     cdtimeContainer.SetActive(true);
                     enableGain.SetActive(false);
                     gainBtn.color = Color.gray;
                     gainBtn.gameObject.transform.parent.GetComponent<UIButtonScale>().enabled = false;
                 }
                 else
                 {
                     cdtimeContainer.SetActive(false);
                     enableGain.SetActive(true);
                     gainBtn.color = Color.white;
                     gainBtn.gameObject.transform.parent.GetComponent<UIButtonScale>().enabled = true;
                 }
               
                 
                 // Shows the stored amount against the level's produce limit, with the limit
                 // wrapped in NGUI color markup; a missing key shows 0, as in 0[ffc823]/500[-].
                 if(data.resources_warehouse_.ContainsKey(0))
                 {
                     int alreadyIn = data.resources_warehouse_[0];
                     int ymax = c_data.level_data_[(short)data.level_].produce_limit_[(sbyte)0];
                     inResMoney.text = alreadyIn.ToString()+"[ffc823]"+"/" + ymax + "[-]";
                 }
                 else
                 {
                     int ymax = c_data.level_data_[(short)data.level_].produce_limit_[(sbyte)0];
                     inResMoney.text = "0[ffc823]" + "/" + ymax+"[-]";
                 }
                 if (data.resources_warehouse_.ContainsKey(1))
                 {
                     int alreadyIn = data.resources_warehouse_[1];
                     int maxLimit = c_data.level_data_[(short)data.level_].produce_limit_[(sbyte)1];
                     inResWodd.text = alreadyIn.ToString() + "[ffc823]" + "/" + maxLimit + "[-]";
                 }
                 else
                 {
                     int maxLimit = c_data.level_data_[(short)data.level_].produce_limit_[(sbyte)1];
                     inResWodd.text = "0[ffc823]"+"/" + maxLimit + "[-]";
                 }
                 curLevel.text = data.level_.ToString();
                 // Extra stock uses the same key choice as OnGainRes and is shown as X followed by
                 // the count, or X0 when the key is absent.
                 sbyte exeType = 0;
                 if (build_type == (sbyte)HegemonyBuildingType.XIAOCHANG)
                 {
                     exeType = 2;
                 }
                 else if (build_type == (sbyte)HegemonyBuildingType.JUNJIYIN)
                 {
                     exeType = 4;
                 }
                 else if (build_type == (sbyte)HegemonyBuildingType.SHUYUAN)
                 {
                     exeType = 3;
                 }
                 if (data.resources_warehouse_.ContainsKey(exeType))
                 {
                     exeNum.text = "X" + data.resources_warehouse_[exeType].ToString();
                 }
                 else
                 {
                     exeNum.text = "X0";
                 }
             }
             else
             {
                 // No building yet: the panel shows zero stock against the level 1 limits, zero
                 // rates, X0 and level 1. The config entry must still be found for this branch.
                 inResMoney.text = "0/" + c_data.level_data_[1].produce_limit_[(sbyte)0];
                 inResWodd.text = "0/" + c_data.level_data_[1].produce_limit_[(sbyte)1];
                 outResSpeedMoney.text = "0/小时";
                 outResSpeedWood.text = "0/小时";

                 exeNum.text = "X0";
                 curLevel.text = "1";
             }
         }
         /// <summary>
         /// Adds each frame's time, and once a full second has built up, takes one second off each
         /// counter and redraws both labels. Resetting to 0 drops any overshoot, so the countdown
         /// can run slightly slower than real time.
         /// </summary>
         void Update()
         {
             elapseTime += Time.deltaTime;
             if (elapseTime >= 1.0f)
             {
                 if (CdTimeVar > 0)
                     CdTimeVar--;
                 if (defendCdTimeVar > 0)
                     defendCdTimeVar--;
                 cdTime.text = ConvertTimeFormatCustom(CdTimeVar);
                 defendCdTime.text = ConvertTimeFormatCustom(defendCdTimeVar);
                 elapseTime = 0f;
             }
         }
         /// <summary>
         /// Static form of the cooldown test. It returns false when the building or its config is
         /// missing, or when the cooldown is 0 or more, and true once the cooldown has passed. It
         /// does not look at lock_.
         /// </summary>
         public static bool IsResEnableGain(sbyte build_type)
         {
             Map<sbyte, HegemonyBuildData> build_data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;

             HegemonyBuildData data = null;
             HegemonyBuildCfgData c_data = null;


             build_data.Begin();
             while (build_data.Next())
             {
                 if (build_data.Key == build_type)
                 {
                     data = build_data.Value;
                     break;
                 }
             }
             HegemonyCfgHelper.Instance.build_data_.Begin();
             while (HegemonyCfgHelper.Instance.build_data_.Next())
             {
                 if (HegemonyCfgHelper.Instance.build_data_.Key == build_type)
                 {
                     c_data = HegemonyCfgHelper.Instance.build_data_.Value;
                     break;
                 }
             }
             if (data == null)
                 return false;
             if (c_data == null)
                 return false;
             // Same server-time estimate as GetServerTime, written inline because that helper is
             // an instance method and this one is static.
             long curTime = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetLoginTime() + System.Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
             long cd = data.last_gain_time_ + c_data.gain_cd_limit_ * 60 * 60 - curTime;
            
             if(cd >= 0)
             {
                 return false;
             }
             return true;
         }
    }
}
