using System.Collections.Generic;
using CoreSystem.Basis;
using GameCommon;
using GameObj.Configs;
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 战役选择: the missions the player can enter, one row each (the mission scenes of the scene
    /// table); a row opens MissionSelectPopUpWindow for its mission.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/BattleSelectWindow")]
    public sealed class BattleSelectWindow : MissionListWindow
    {
        protected override void OnRefresh()
        {
            missions.Clear();
            Map<short, SceneCfgDataHelper>.Enumerator iter = SceneCfgHelper.Instance.Datas.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value.data.type_ == (sbyte)SceneTypes.SCENE_MISSION)
                {
                    missions.Add(new KeyValuePair<string, int>(iter.Current.Value.data.name_, iter.Current.Value.data.id_));
                }
            }
            base.OnRefresh();
        }
    }
}
