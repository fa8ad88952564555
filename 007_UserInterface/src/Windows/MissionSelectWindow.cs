using System.Collections.Generic;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    /// <summary>
    /// 关卡选择: the missions of a battle (requestDataArray: its index in ChapterCfg's battles and
    /// its BattleLevelTypes), one row each with its name; a row opens MissionSelectPopUpWindow for
    /// its scene.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/MissionSelectWindow")]
    public sealed class MissionSelectWindow : UIWindow
    {
        [SerializeField]
        private UIListView missionList = null;

        private List<SceneInfoCfgData> m_Missions = new List<SceneInfoCfgData>();

        protected override bool OnInitialized()
        {
            missionList.dataBinder += BindMission;
            missionList.selectItemEvent += OnSelectMission;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            BattleCfgData battle = ChapterCfgHelper.Instance.battleList[(int)requestDataArray[0]];
            m_Missions = (int)requestDataArray[1] == (int)BattleLevelTypes.ELITE ? battle.elite_level_ : battle.normal_level_;
            missionList.Refresh(0, m_Missions.Count);
            base.OnRefresh();
        }

        private bool BindMission(UIListView sender, GameObject go, int index)
        {
            go.GetComponentInChildren<UILabel>().text = m_Missions[index].scene_name_;
            return true;
        }

        private void OnSelectMission(GameObject go, int index)
        {
            UIManager.Show<MissionSelectPopUpWindow>(m_Missions[index].scene_id_);
        }
    }
}
