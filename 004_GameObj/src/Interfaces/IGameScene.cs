using System.Collections.Generic;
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
    /// 场景阶段
    /// </summary>
    public enum SceneStageTypes
    {
        GAME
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

        void OnSwitchSkillEnd(Servant servant);

        List<Npc> GetNpcs(short classID);

        bool GetTransportPos(short sceneNo, ref Vector3 pos);

        List<short> GetDestSceneWay(short sceneNo);
    }
}
