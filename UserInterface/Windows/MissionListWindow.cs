using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    /// <summary>
    /// A list of missions, one row each with its name; a row opens MissionSelectPopUpWindow for its
    /// scene. The window of a list fills missions before its refresh shows them.
    /// </summary>
    public abstract class MissionListWindow : UIWindow
    {
        [SerializeField]
        private UIListView missionList = null;

        /// <summary>The missions listed: each one's name and scene number.</summary>
        protected readonly List<KeyValuePair<string, int>> missions = new List<KeyValuePair<string, int>>();

        protected override bool OnInitialized()
        {
            missionList.dataBinder += BindMission;
            missionList.selectItemEvent += OnSelectMission;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            missionList.Refresh(0, missions.Count);
            base.OnRefresh();
        }

        private bool BindMission(UIListView sender, GameObject go, int index)
        {
            go.GetComponentInChildren<UILabel>().text = missions[index].Key;
            return true;
        }

        private void OnSelectMission(GameObject go, int index)
        {
            UIManager.Show<MissionSelectPopUpWindow>(missions[index].Value);
        }
    }
}
