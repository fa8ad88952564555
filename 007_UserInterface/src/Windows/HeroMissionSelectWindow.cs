using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    /// <summary>
    /// 英雄关卡选择: the hero missions (ChapterCfg's hero_missions_), one row each with its name; a
    /// row opens MissionSelectPopUpWindow for its scene.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HeroMissionSelectWindow")]
    public sealed class HeroMissionSelectWindow : UIWindow
    {
        [SerializeField]
        private UIListView missionList = null;

        private List<HeroMissionInfo> m_Missions = new List<HeroMissionInfo>();

        protected override bool OnInitialized()
        {
            missionList.dataBinder += BindMission;
            missionList.selectItemEvent += OnSelectMission;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            m_Missions.Clear();
            Map<short, HeroMissionInfo>.Enumerator iter = ChapterCfgHelper.Instance.hero_missions_.GetEnumerator();
            while (iter.MoveNext())
            {
                m_Missions.Add(iter.Current.Value);
            }
            missionList.Refresh(0, m_Missions.Count);
            base.OnRefresh();
        }

        private bool BindMission(UIListView sender, GameObject go, int index)
        {
            go.GetComponentInChildren<UILabel>().text = m_Missions[index].name_;
            return true;
        }

        private void OnSelectMission(GameObject go, int index)
        {
            UIManager.Show<MissionSelectPopUpWindow>(m_Missions[index].scene_no_);
        }
    }
}
