/*
 * Implements a trap NPC that polls every 0.2 seconds for the scene's active servant within one
 * unit of it, firing its events once per entry. Being picked also fires the events.
 * IsAlreadyOnTrap starts true, so a servant already standing there does not trigger it until it
 * leaves and returns. Events come either from a one-shot OnBePickEvents list, or from config
 * conditions that choose between events and elseEvents.
 */
using System;
using CoreSystem;
using GameObj.Configs;
using UnityEngine;

namespace GameObj
{
    // 简单陷阱类，不能做状态存储和超时处理
    public class Trap : Npc
    {
        public TrapCfgHelper cfg = null; 
        public bool IsAlreadyOnTrap = true; // 一上来，idle播放完成，都需要判断一次

        public Trap(TrapCfgHelper cfg, NpcInfo data) : base(data)
        {
            this.cfg = cfg;
        }

        // 放在Trap来处理，而不是NpcObject做事件处理，解耦，方便对Trap单独调优处理
        private float checkInterval = 0.2f; // 0.2秒检测一次

        public override void OnUpdate()
        {
            base.OnUpdate();

            // A countdown driven by frame time. It is reset to 0.2 rather than topped up, so any
            // overshoot is dropped.
            checkInterval -= Time.deltaTime;
            if (checkInterval > 0)
            {
                return;
            }
            checkInterval = 0.2f;

            var servant = CurrScene.GetActivedServant(); // 简易处理
            if(servant == null)
            {
                return;
            }

            // The squared distance is compared with 1, so the radius is one unit; an offset of
            // (0.6,0,0.6) gives 0.72 and counts as on the trap.
            if (Vector3.SqrMagnitude(Pos - servant.Pos) > 1)
            {
                IsAlreadyOnTrap = false;
                return;
            }

            if(IsAlreadyOnTrap)
            {
                return;
            }

            // Set before triggering, so staying on the trap does not fire again.
            IsAlreadyOnTrap = true;
            servant.CancelMove();
            DoTriggerEvents(servant);
            // The move target is cleared only when it lies in this scene.
            if(servant.GetMoveTargetInfo().sceneNo == CurrScene.GetSceneNo())
            {
                servant.ClearMoveTarget();
            }
        }

        public override void OnBePick(Creature picker)
        {
            // Setting the flag keeps polling from firing a second time while the picker stands on
            // it.
            IsAlreadyOnTrap = true;
            DoTriggerEvents(picker);
        }

        private void DoTriggerEvents(Creature tiggeredCreature) // 架构设计：触发者也是创建对象
        {
            // case3:外传了行动列表
            if(OnBePickEvents != null)
            {
                // A passed-in list runs once and is then dropped; later triggers use the config.
                runParams.self = tiggeredCreature;
                OnBePickEvents.Execute(runParams);
                runParams.Reset(); // 执行完成后属性缓存对象执行Reset统一清理状态
                OnBePickEvents = null;
                return;
            }

            // case1: 没有配置和传入动作列表
            if (cfg == null)
            {
                return;
            }

            // case2: 配置了动作列表
            runParams.self = tiggeredCreature;
            // Missing conditions count as passed; otherwise the result is converted with
            // Convert.ToBoolean.
            var flag = cfg.conditions == null || Convert.ToBoolean(cfg.conditions.Execute(runParams));
            if (flag)
            {
                if(cfg.events != null)
                {
                    cfg.events.Execute(runParams);
                }
            }
            else if (cfg.elseEvents != null)
            {
                cfg.elseEvents.Execute(runParams);
            }
            runParams.Reset();
        }
    }
}
