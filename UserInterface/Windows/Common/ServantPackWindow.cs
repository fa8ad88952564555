using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 副将背包: the local player's servants, one to pick for the job of its opener. It is shown
    /// with (MESSAGE_TYPE, slot, index, EXE_TYPE); a pick with no job (NONE) shows the servant's
    /// information (ServantInfoWindow); a pick for the recruit panel
    /// (RECRUIT_SOUL_WINDOW) places the servant in the seek column named by slot; one for the
    /// hegemony's defence (HEGEMONEY_DEFEND_WINDOW) sets it to defend the building and its slot.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ServantPackWindow")]
    public sealed class ServantPackWindow : UIWindow
    {
        [SerializeField]
        private UIListView listView = null;

        private List<ServantItemData> m_Servants = new List<ServantItemData>();

        protected override bool OnInitialized()
        {
            listView.dataBinder = BindServant;
            listView.selectItemEvent = OnSelectServant;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            m_Servants.Clear();
            m_Servants.AddRange(DataProvider.LocalFullPlayerData.servant_bag_data_.items_.Values);
            listView.Count = m_Servants.Count;
            base.OnRefresh();
        }

        private bool BindServant(UIListView sender, GameObject go, int index)
        {
            UIGridItem cell = go.GetComponent<UIGridItem>();
            cell.SetWindow(this);
            cell.ShowServantInfo(m_Servants[index], 0);
            return true;
        }

        private void OnSelectServant(GameObject go, int index)
        {
            MESSAGE_TYPE type = (MESSAGE_TYPE)requestDataArray[0];
            if (type == MESSAGE_TYPE.NONE)
            {
                UIManager.Show<ServantInfoWindow>(m_Servants[index], 0, 0);
            }
            else if (type == MESSAGE_TYPE.RECRUIT_SOUL_WINDOW)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_SOUL_SET_POS, (sbyte)(int)requestDataArray[1], m_Servants[index].guid_);
            }
            else if (type == MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEFEND_HERO_ADD, (sbyte)(-1), (sbyte)(-1), (sbyte)(int)requestDataArray[1], (sbyte)(int)requestDataArray[2], m_Servants[index].guid_);
            }
        }
    }
}
