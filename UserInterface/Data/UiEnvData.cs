/*
 * Keeps main-scene UI state that outlives single windows: dirty flags, hand-offs such as the
 * chosen stage, server and account, and the start times of energy and power regeneration.
 * UpdateSourceFlag stays null until InitTransitData builds it. Update moves both start times
 * forward in whole configured periods against Time.realtimeSinceStartup. ChangeMaxEnergy and
 * ChangeMaxPower shift them through ChangeRestoreTime, which reads the current values and maxima
 * through DataProvider.
 */
using System.Collections.Generic;
using UnityEngine;
using GameObj.Configs;

namespace UserInterface.Data
{
    /// <summary>
    /// UI层环境数据
    /// </summary>
    public class UiEnvData
    {
        /// <summary>
        /// 登录时的类型登
        /// </summary>
        public sbyte LoginType { get; set; }
        /// <summary>
        /// 脏标记，登陆时定位装备 ,-1代表一键强化完成，是否刷新其他界面
        /// </summary>
        public long ChangeEquiper { get; set; }
        /// <summary>
        /// 进入拍拍脏标记，登陆时定位装备
        /// </summary>
        public sbyte ChangeEquipPos { get; set; }

        /// <summary>
        /// 升级特效是否显示
        /// </summary>
        public bool IsShowLevelUp { get; set; }

        /// <summary>
        /// 是否显示公告牌
        /// </summary>
        public bool ShowBulletinBoard { get; set; }

        /// <summary>
        /// 是否打开公纠牌后执行引导
        /// </summary>
        public bool IsExcuteGuideOnCloseBulletinBoard { get; set; }

        /// <summary>
        /// 是否出现增加体力提示
        /// </summary>
        public bool ShowUpPowerTips { get; set; }


        /// <summary>
        /// 升级前的级数
        /// </summary>
        public short OldLevel { get; set; }

        /// <summary>
        /// 本地登陆时的时间
        /// </summary>
        public float LocalLoginTime { get; set; }

        /// <summary>
        /// 元气恢复开始时间
        /// </summary>
        public float EnergyRestoreTime { get; set; }

        /// <summary>
        /// 体力恢复开始时间
        /// </summary>
        public float PowerRestoreTime { get; set; }

        /// <summary>
        /// 是否等待服务器响应
        /// </summary>
        public bool WaitRspFlag { get; set; }

        /// <summary>
        /// 更新体力值资源条件，各资源模块是否已将数据填入模型数据
        /// </summary>
        public List<bool> UpdateSourceFlag = null;


        /// <summary>
        /// 天功历练选择的关卡ID
        /// </summary>
        public int CurbattleIndex { get; set; }

        /// <summary>
        /// 战前部署界面直接挑战的相关信息
        /// </summary>
        public short firstPassID { get; set; } //进入战前部署界面，开始挑战的关卡ID    

        public short activityOpenType { get; set; } //根据打开不同功能而弹出不同的界面（1为  充值，2为 常驻任务 ）

        public bool isReturnLogin { get; set; } //记录从战斗回登陆选择的界面
        public int selectServerID { get; set; }//选择服务器ID
        public string selectServerName { get; set; }//选择服务器名称
        public string accountID { get; set; }//账号ID

        /// <summary>
        /// 重设所有标志
        /// </summary>
        public void ResetDirtyFlags()
        {
        }

        /// <summary>
        /// 初始化过渡数据
        /// </summary>
        public void InitTransitData()
        {
            // Only these fields and UpdateSourceFlag are reset; ShowBulletinBoard, IsShowLevelUp,
            // the restore times and the server and account selections keep whatever they held.
            ChangeEquiper = -1;
            ChangeEquipPos = -1;
            LoginType = 0;
            OldLevel = 0;
            LocalLoginTime = 0;
            WaitRspFlag = false;

            // Each call replaces the list. The 6 is only a capacity, so the loop below is what
            // creates the six false entries that indices 0 to 5 rely on.
            UpdateSourceFlag = new List<bool>(6);

            CurbattleIndex = -1;
            firstPassID = -1;
            activityOpenType = 0;
            isReturnLogin = false;

            for (int i = 0; i < 6; i++)
            {
                UpdateSourceFlag.Add(false);
            }
        }

        /// <summary>
        /// 用于更新统帅值恢复时间
        /// </summary>
        public void Update()
        {
            // The positive check keeps the loop below from spinning forever on a zero or negative
            // period.
            if (GlobalConstCfgHelper.Instance.energy_restore_time_ > 0)
            {
                // Steps the start time forward in whole periods until it is within one period of
                // now. Example: period 300, start 0, now 1000 goes 0, 300, 600, 900, and stops
                // because 900 is not below 700.
                while (EnergyRestoreTime < Time.realtimeSinceStartup - GlobalConstCfgHelper.Instance.energy_restore_time_)
                {
                    EnergyRestoreTime += GlobalConstCfgHelper.Instance.energy_restore_time_;
                }
            }
            if (GlobalConstCfgHelper.Instance.power_restore_time_ > 0)
            {
                while (PowerRestoreTime < Time.realtimeSinceStartup - GlobalConstCfgHelper.Instance.power_restore_time_)
                {
                    PowerRestoreTime += GlobalConstCfgHelper.Instance.power_restore_time_;
                }
            }

        }

        /// <summary>
        /// 统帅值恢复时间只需要随MAX变化，不需要OP端根据最大值实际统帅值来求
        /// </summary>
        /// <param name="changevalue"></param>
        public void ChangeRestoreTime(int changevalue, bool changetype)
        {
            // A value of exactly 1 changes nothing; coming through ChangeMaxEnergy or
            // ChangeMaxPower, this is a maximum lowered by 1.
            if (changevalue == 1)
            {
                return;
            }

            // false adjusts the energy start time and true the power start time; both branches
            // follow the same rule.
            if (changetype == false)
            {
                // If the current value minus changevalue stays under the maximum, the start time
                // moves by changevalue whole periods. Example via ChangeMaxEnergy(5): changevalue
                // is -5, energy 50 and MaxEnergy 60 give 55 < 60, so EnergyRestoreTime grows by 5
                // periods.
                if (UserInterface.Data.DataProvider.LocalFullPlayerData.energy_ - changevalue < DataProvider.LocalPlayerDataMgr.MaxEnergy)
                {
                    //实际的总统帅值 时间倒流
                    EnergyRestoreTime -= (changevalue * GlobalConstCfgHelper.Instance.energy_restore_time_);
                }
                else
                {
                    // Otherwise only the gap up to the maximum counts. Example: energy 58,
                    // MaxEnergy 60 and changevalue -5 give 63, which is not below 60, so the gap
                    // of 2 adds 2 periods; a gap of 0 or less leaves the time alone.
                    int changevalue1 = DataProvider.LocalPlayerDataMgr.MaxEnergy - UserInterface.Data.DataProvider.LocalFullPlayerData.energy_;
                    if (changevalue1 > 0)
                    {
                        EnergyRestoreTime += (changevalue1 * GlobalConstCfgHelper.Instance.energy_restore_time_);
                    }
                }
            }
            else
            {
                if (UserInterface.Data.DataProvider.LocalFullPlayerData.power_ - changevalue < DataProvider.LocalPlayerDataMgr.MaxPower)
                {
                    //实际的总统帅值 时间倒流
                    PowerRestoreTime -= (changevalue * GlobalConstCfgHelper.Instance.power_restore_time_);
                }
                else
                {
                    int changevalue1 = DataProvider.LocalPlayerDataMgr.MaxPower - UserInterface.Data.DataProvider.LocalFullPlayerData.power_;
                    if (changevalue1 > 0)
                    {
                        PowerRestoreTime += (changevalue1 * GlobalConstCfgHelper.Instance.power_restore_time_);
                    }
                }
            }
        }

        /// <summary>
        /// 统帅值恢复时间只需要随MAX变化，不需要OP端根据最大值实际统帅值来求
        /// </summary>
        /// <param name="changevalue"></param>
        public void ChangeMaxEnergy(int changevalue)
        {
            // The sign is flipped before ChangeRestoreTime, so a rise of 5 in the maximum arrives
            // there as -5.
            ChangeRestoreTime(-changevalue, false);
        }

        /// <summary>
        /// 最大体力改变需要体力恢复时间没达到满值
        /// </summary>
        /// <param name="changevalue"></param>
        public void ChangeMaxPower(int changevalue)
        {
            ChangeRestoreTime(-changevalue, true);
        }
    }
}
