using CoreSystem.Assistant;
using GameCommon;
using GameObj;
using GameObj.Configs;
using GameObj.SyncBehavior;
using UnityEngine;

namespace GameWorld.Scene
{
    /// <summary>
    /// 本地操作管理: what the local creatures do in a scene. It applies the results of their skill
    /// hits. As the skill syncer it would tell the server what they play; the scene operation
    /// message carries no fields, so nothing is sent.
    /// </summary>
    public class LocalOperationMgrGameScene : ISkillSyncer
    {
        /// <summary>
        /// Applies a skill's hit results (EventsPool.HIT entries) to its target; a target brought to
        /// 0 HP is killed, and its scene decides how it dies.
        /// </summary>
        public void OnSkillHit(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, SkillLevelDataHelper levelData, Creature target, EventDataList results)
        {
            if (results == null || target.IsDead)
                return;
            for (int i = 0; i < results.Count; ++i)
            {
                EventData result = results[i];
                if (result.type != GameEvents.EventsPool.HIT)
                    continue;
                int damage = System.Convert.ToInt32(result.value);
                target.SetHp(target.CreatureData.hp_ - damage);
                if (target.CreatureData.hp_ > 0)
                    continue;
                DebugHelper.Log(target.CreatureData.name_ + " killed by " + creature.CreatureData.name_);
                target.Kill(creature.CreatureData);
                return;
            }
        }

        public void OnSkillStart(Creature creature, SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID, SkillLevelDataHelper levelData, Vector3 targetPos, bool ignoreEndStage)
        {
        }

        public void OnSkillStorePowerBegin(Creature creature, double duration)
        {
        }

        public void OnSkillStorePowerLevel(Creature creature, int level)
        {
        }

        public void OnSkillStorePowerEnd(Creature creature)
        {
        }

        public void OnSummonServant(Servant caller, long id, Vector3 targetPos)
        {
        }
    }

    /// <summary>
    /// 网络操作管理: the operations of other players' creatures that the server sends.
    /// </summary>
    public class NetOperationMgrGameScene
    {
        public void OnOperationFromNet(SceneOperation operation)
        {
        }
    }
}
