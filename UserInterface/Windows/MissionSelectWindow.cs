using System.Collections.Generic;
using GameObj.Configs;
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 关卡选择: the missions of a battle (requestDataArray: its index in ChapterCfg's battles and
    /// its BattleLevelTypes), one row each with its name; a row opens MissionSelectPopUpWindow for
    /// its scene.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/MissionSelectWindow")]
    public sealed class MissionSelectWindow : MissionListWindow
    {
        protected override void OnRefresh()
        {
            BattleCfgData battle = ChapterCfgHelper.Instance.battleList[(int)requestDataArray[0]];
            missions.Clear();
            foreach (SceneInfoCfgData scene in (int)requestDataArray[1] == (int)BattleLevelTypes.ELITE ? battle.elite_level_ : battle.normal_level_)
            {
                missions.Add(new KeyValuePair<string, int>(scene.scene_name_, scene.scene_id_));
            }
            base.OnRefresh();
        }
    }
}
