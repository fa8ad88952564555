/*
 * Represents a monster NPC: it keeps its MonsterInfo and attack float, decides hostility by asking
 * the scene first, and once its asset loads files it under the Monster category and names its
 * prefab after its class ID.
 */
using GameObj.Configs;
using CoreSystem.Basis;
using GameData.DataDefs;
using GameObj.Assistant;
using GameObj.Components;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj
{
    public class Monster : Npc
    {
        protected MonsterInfo monsterData;

        public Monster(MonsterInfo data)
            : base(data)
        {
            monsterData = data;
            atkFloat = data.atk_float_;
        }

        public MonsterInfo MonsterData { get { return monsterData; } }

        public override bool IsEnemy(Creature target)
        {
            // IS_ENEMY and NOT_ENEMY from the scene are final; any other result treats only
            // players as enemies.
            var enemy = CurrScene.IsEnemy(this, target);
            switch (enemy)
            {
                case GameObj.Interfaces.EnemyResult.IS_ENEMY:
                    return true;
                case GameObj.Interfaces.EnemyResult.NOT_ENEMY:
                    return false;
            }

            return target is Player;
        }

        protected override void OnAssetLoaded()
        {
            base.OnAssetLoaded();

            CategoryHelper.Attach(Transform, "Monster", true);
            // The class ID comes from bits 32–47 of the NPC id and is printed unsigned.
            prefab.name = "Monster_" + (ushort)NpcIDPolicy.GetClassID(creatureData.id_);
        }

        public override void Destroy()
        {
            base.Destroy();
        }
    }
}
