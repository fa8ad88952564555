/*
 * Holds one pending move target, either an NPC class or a position, possibly in another scene with
 * a route of scenes to pass through, and advances it each time Execute is called. Outside the
 * target scene it restarts the walk toward that scene when the creature has stopped and pops route
 * scenes as they are reached. In the target scene it walks to the NPC and picks it, or reaches the
 * position and runs the stored events, then clears the creature's move target. Execute does
 * nothing unless the scene is in GAME stage.
 */
using System;using System.Collections.Generic;
using CoreSystem.App;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj.Configs;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj
{
	public class MoveTargetInfo
	{
		public MoveTargetInfo()
		{
		   
		}

        public EventCall events;
        public short sceneNo;

        /// <summary>
        /// 目标类型
        /// </summary>
        public MoveTargetType targetType;

        /// <summary>
        /// 是否保持移动到目标
        /// </summary>
        public bool needKeepMove;

        //到达Npc后交互
        public short npcClassID;
        public Npc npc;

        //到达位置后触发
        public Vector3 targetPos;

        //下一场景编号,主要用于寻路
        public List<short> sceneNoList = null;

        /// <summary>
        /// Static, so one parameter object serves every instance; it is reset after each use so it
        /// does not keep holding the creature.
        /// </summary>
        protected static EventParams runParams = new EventParams();
        /// <summary>
        /// Unhooks the NPC's pick events and sets targetType to NONE, which makes Execute do
        /// nothing; sceneNo, npcClassID, targetPos and needKeepMove keep their old values.
        /// </summary>
        public void Reset()
        {
            if (npc != null)
            {
                npc.OnBePickEvents = null;
            }

            npc = null;
            events = null;
            sceneNoList = null;
            targetType = MoveTargetType.NONE;
        }

        public void Execute(Creature creature)
        {
            var scene = creature.CurrScene;

            if (scene == null || scene.GetSceneStage() != SceneStageTypes.GAME)
            {
                return;
            }

            switch (targetType)
            {
                case MoveTargetType.NPC:
                    ExecuteNpcTarget(creature);
                    break;
                case MoveTargetType.POS:
                    ExecutePosTarget(creature);
                    break;
                default:
                    break;
            }
        }

        public void ExecuteNpcTarget(Creature creature)
        {
            var scene = creature.CurrScene;
            var sceneNo = scene.GetSceneNo();

            if (this.sceneNo != sceneNo)
            {
                //走向目标场景
                if (creature.IsMoving() == false)
                {
                    // Only a stopped creature is sent again, so calling Execute every frame does
                    // not restart a walk already under way.
                    creature.MoveToNpc(this.sceneNo, npcClassID, events);
                }
                return;
            }
            else
            {
                //如果是寻路状态
                if (sceneNoList != null && sceneNoList.Count > 0 && sceneNoList[0] == sceneNo)
                {
                    // Reaching the route's first scene removes it; if more remain the walk
                    // continues toward the next one, e.g. a route [B, C] entered at B moves on
                    // toward C.
                    sceneNoList.RemoveAt(0);
                    if (sceneNoList.Count > 0)
                    {
                        creature.MoveToNpc(sceneNoList[0], npcClassID, events);
                        return;
                    }
                }

                //如果目标npc没有了，重新查找目标NPC
                if (npc == null)
                {
                    //走向目标场景
                    if (creature.IsMoving() == false)
                    {
                        // When the creature is already moving no lookup is attempted, so npc stays
                        // null and the target is cleared below.
                        creature.MoveToNpc(this.sceneNo, npcClassID, events);
                    }

                    if (npc == null)
                    {
                        DebugHelper.Log("场景内无目标类型的NPC,ClassID: " + (ushort)npcClassID);
                        creature.ClearMoveTarget();
                    }

                    return;
                }

                // Squared distances are compared, so talkableSqrDistanceToNpc is a squared range.
                if (Vector3.SqrMagnitude(npc.Pos - creature.Pos) > Npc.talkableSqrDistanceToNpc)
                {
                    if (creature.IsMoving() == false)
                    {
                        creature.MoveToNpc(npc, events);
                    }

                    return;
                }

                creature.CancelMove();

                // Each NPC can be picked at most once every 3 seconds of Time.time; e.g. last
                // picked at 10.0 and checked at 12.5, this returns without clearing the target, so
                // a later call retries.
                if (UnityEngine.Time.time - npc.LastBePickTick < 3)
                {
                    return;
                }

                npc.LastBePickTick = UnityEngine.Time.time;
                npc.OnBePick(creature);
                creature.ClearMoveTarget();
            }
        }

        public void ExecutePosTarget(Creature creature)
        {
            var scene = creature.CurrScene;
            var sceneNo = scene.GetSceneNo();

            if (this.sceneNo != sceneNo)
            {
                //走向目标场景
                if (creature.IsMoving() == false)
                {
                    creature.MoveToPos(this.sceneNo, targetPos, needKeepMove, events);
                }
                return;
            }
            else
            {
                if (sceneNoList != null && sceneNoList.Count > 0 && sceneNoList[0] == sceneNo)
                {
                    sceneNoList.RemoveAt(0);
                    if (sceneNoList.Count > 0)
                    {
                        creature.MoveToPos(sceneNoList[0], targetPos, needKeepMove, events);
                        return;
                    }
                }

                // 0.5 is a squared distance, so arrival means being within about 0.71 units.
                if (Vector3.SqrMagnitude(targetPos - creature.Pos) > 0.5f)
                {
                    if (creature.IsMoving() == false)
                    {
                        creature.MoveToPos(this.sceneNo, targetPos, needKeepMove, events);
                    }
                    return;
                }

                // The target is cleared before the events run, so a target set by the events is
                // not wiped here.
                creature.ClearMoveTarget();

                if (events == null)
                {
                    return;
                }

                runParams.self = creature;
                events.Execute(runParams);
                runParams.Reset();
            }
        }
	}
}
