using GameObj.Configs;
using UnityEngine;

namespace GameObj.SyncBehavior
{
    /// <summary>
    /// 技能同步：tells the server what a local creature's skills do, so the others see it.
    /// </summary>
    public interface ISkillSyncer
    {
        void OnSkillStart(Creature creature, SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID, SkillLevelDataHelper levelData, Vector3 targetPos, bool ignoreEndStage);

        void OnSkillStorePowerBegin(Creature creature, double duration);

        void OnSkillStorePowerLevel(Creature creature, int level);

        void OnSkillStorePowerEnd(Creature creature);

        void OnSummonServant(Servant caller, long id, Vector3 targetPos);
    }
}
