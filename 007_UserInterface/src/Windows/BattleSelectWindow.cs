using System.Collections.Generic;
using CoreSystem.Basis;
using GameCommon;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    /// <summary>
    /// 战役选择: the missions the player can enter, one row each (the mission scenes of the scene
    /// table); a row opens MissionSelectPopUpWindow for its mission.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/BattleSelectWindow")]
    public sealed class BattleSelectWindow : UIWindow
    {
        [SerializeField]
        private UIListView missionList = null;

        private List<SceneCfgDataHelper> m_Missions = new List<SceneCfgDataHelper>();

        protected override bool OnInitialized()
        {
            missionList.dataBinder += BindMission;
            missionList.selectItemEvent += OnSelectMission;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            m_Missions.Clear();
            Map<short, SceneCfgDataHelper>.Enumerator iter = SceneCfgHelper.Instance.Datas.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value.data.type_ == (sbyte)SceneTypes.SCENE_MISSION)
                {
                    m_Missions.Add(iter.Current.Value);
                }
            }
            missionList.Refresh(0, m_Missions.Count);
            base.OnRefresh();
        }

        private bool BindMission(UIListView sender, GameObject go, int index)
        {
            go.GetComponentInChildren<UILabel>().text = m_Missions[index].data.name_;
            return true;
        }

        private void OnSelectMission(GameObject go, int index)
        {
            UIManager.Show<MissionSelectPopUpWindow>(m_Missions[index].data.id_);
        }
    }
}
