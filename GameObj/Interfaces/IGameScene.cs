using System.Collections.Generic;
using GameObj.Configs;
using UnityEngine;

namespace GameObj.Interfaces
{
    /// <summary>
    /// 敌对判定结果：UNKNOWN leaves the decision to the creature's own rule.
    /// </summary>
    public enum EnemyResult
    {
        UNKNOWN,
        IS_ENEMY,
        NOT_ENEMY
    }

    /// <summary>
    /// Called for each creature a scene walks over.
    /// </summary>
    public delegate void ForEachCreatureHandler(Creature creature, params object[] parameters);

    /// <summary>
    /// Readies a new NPC's skill effects: its spawn point, AI and skill pool.
    /// </summary>
    public delegate void PrepareSkillEffectsHandler(Npc npc, short orgID, AiCfgDataHelper aiCfg, List<short> skillPool);

    /// <summary>
    /// 场景阶段: loading, waiting for its players, in the game, being left.
    /// </summary>
    public enum SceneStageTypes
    {
        PREPARING,
        READY,
        GAME,
        EXITING
    }

    /// <summary>
    /// The scene a creature stands in, as the creatures see it.
    /// </summary>
    public interface IGameScene
    {
        EnemyResult IsEnemy(Creature self, Creature target);

        void AddPlayer(Player player);

        void AddNpc(Npc npc);

        void AddServant(Servant servant);

        void OnPickNpc(Npc npc, Creature picker);

        LocalServant GetActivedServant();

        short GetSceneNo();

        SceneStageTypes GetSceneStage();

        void DoSwitchServant(Player owner, long id);

        void DoSummonServant(Servant caller, long id, Vector3 targetPos);

        void OnPlayUltSkill(Creature creature);

        void OnSwitchSkillEnd(Creature creature);

        /// <summary>
        /// A task of the player's changed (obtained): the scene may react to it.
        /// </summary>
        void OnTaskComplete(Player player, short taskId);

        List<Npc> GetNpcs(short classID);

        bool GetTransportPos(short sceneNo, ref Vector3 pos);

        List<short> GetDestSceneWay(short sceneNo);

        void OnSkillStageChange(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, EventDataList eventDataLst);

        void OnSkillStorePowerBegin(Creature creature, double duration);

        void OnSkillStorePowerLevel(Creature creature, int level);

        void OnSkillStorePowerEnd(Creature creature);

        void OnAngerValChange(Creature creature, int totalAngerVal, double duration);

        /// <summary>
        /// Calls handler for each live enemy of creature within range, nearest first.
        /// </summary>
        void ForEachEnemy(Creature creature, float range, ForEachCreatureHandler handler);

        void OnSkillHit(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, SkillLevelDataHelper levelData, Creature target, EventDataList results);
    }
}
