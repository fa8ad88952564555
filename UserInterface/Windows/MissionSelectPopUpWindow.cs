using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 关卡弹窗: a mission (requestDataArray[0], its scene number) with its name; Enter raises
    /// ENTER_ROOM for it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/MissionSelectPopUpWindow")]
    public sealed class MissionSelectPopUpWindow : UIWindow
    {
        [SerializeField]
        private UILabel nameLabel = null;

        private short m_SceneNo = 0;

        protected override void OnRefresh()
        {
            m_SceneNo = System.Convert.ToInt16(requestDataArray[0]);
            SceneCfgDataHelper cfg = SceneCfgHelper.Instance.Get(m_SceneNo);
            nameLabel.text = cfg == null ? m_SceneNo.ToString() : cfg.data.name_;
            base.OnRefresh();
        }

        /// <summary>
        /// 进入关卡 (ENTER_ROOM with the mission's scene).
        /// </summary>
        private void OnEnterClick(UIEventDispatcher sender)
        {
            Hide();
            UIManager.Hide<BattleSelectWindow>();
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ENTER_ROOM, m_SceneNo);
        }
    }
}
