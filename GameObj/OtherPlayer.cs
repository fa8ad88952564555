/*
 * Represents a player of another client, holding its fight and assist servant items keyed by
 * sbyte; Init adds nothing to the base result, and logic setup sets its AI id to -1 before the
 * base runs.
 */
using CoreSystem.Basis;
using GameData.DataDefs;
using GameObj.Components;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj
{
    public class OtherPlayer : Player
    {
        public Map<sbyte, ServantItemData> FightServantItems = new Map<sbyte, ServantItemData>();

        Map<sbyte, ServantItemData> assistServantItems = new Map<sbyte, ServantItemData>();
        public Map<sbyte, ServantItemData> AssistServantItems
        {
            get
            {
                return assistServantItems;
            }
            set
            {
                assistServantItems = value;
            }
        }

        public OtherPlayer(PlayerInfo data)
            : base(data)
        {
        }

        protected override bool Init()
        {
            if (base.Init() == false)
            {
                return false;
            }

            return true;
        }

        protected override void InitLogicComponents()
        {
            // Set before the base call so the base logic setup sees ai_id_ as -1.
            creatureData.ai_id_ = -1;
            base.InitLogicComponents();
        }
    }
}
