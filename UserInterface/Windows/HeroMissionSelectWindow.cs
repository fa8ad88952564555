using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj.Configs;
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 英雄关卡选择: the hero missions (ChapterCfg's hero_missions_), one row each with its name; a
    /// row opens MissionSelectPopUpWindow for its scene.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HeroMissionSelectWindow")]
    public sealed class HeroMissionSelectWindow : MissionListWindow
    {
        protected override void OnRefresh()
        {
            missions.Clear();
            Map<short, HeroMissionInfo>.Enumerator iter = ChapterCfgHelper.Instance.hero_missions_.GetEnumerator();
            while (iter.MoveNext())
            {
                missions.Add(new KeyValuePair<string, int>(iter.Current.Value.name_, iter.Current.Value.scene_no_));
            }
            base.OnRefresh();
        }
    }
}
