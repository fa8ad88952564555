using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 武将信息: one servant of the bag, its pages (0 the servant, 1 its skills, 2 its fates, 3 its training, 4 its
    /// promotion, 5 the energy transfer to it) shown by the
    /// page asked (requestDataArray: the servant, the page, the part of the page).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ServantInfoWindow")]
    public class ServantInfoWindow : UIWindow
    {
        [SerializeField]
        private GameObject[] pages = new GameObject[0];

        [SerializeField]
        private CreatureSkillTemplate skillPart = null;

        [SerializeField]
        private CreatureFateTemplate fatePart = null;

        /// <summary>
        /// The training of attack, defence and HP, in that order.
        /// </summary>
        [SerializeField]
        private TrainTemplate[] trainParts = new TrainTemplate[0];

        [SerializeField]
        private CreaturePromoteTemplate promotePart = null;

        [SerializeField]
        private CreatureTransEnergyTemplate transEnergyPart = null;

        [SerializeField]
        [HideInInspector]
        protected string servantName = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string servantLevel = string.Empty;

        private ServantItemData m_Servant = null;

        private int m_Page = 0;

        /// <summary>
        /// The servant shown.
        /// </summary>
        public ServantItemData Servant
        {
            get { return m_Servant; }
        }

        /// <summary>
        /// Lights the first grade stars of the children of root and turns the rest off.
        /// </summary>
        public static void ShowStar(int grade, GameObject root)
        {
            if (root == null)
                return;
            Transform stars = root.transform;
            for (int i = 0; i < stars.childCount; ++i)
                stars.GetChild(i).gameObject.SetActive(i < grade);
        }

        protected override bool OnInitialized()
        {
            if (skillPart != null)
            {
                skillPart.Init();
                skillPart.SetWindow(this);
            }
            if (transEnergyPart != null)
                transEnergyPart.Init();
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            if (requestDataArray != null && requestDataArray.Length > 0)
            {
                m_Servant = requestDataArray[0] as ServantItemData;
                m_Page = requestDataArray.Length > 1 ? (int)requestDataArray[1] : 0;
            }
            RefreshData();
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            // A change of the bag's servants (a skill level-up ...) shows the servant again, once.
            if (m_Servant != null && DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.ServantDataDirty)
            {
                DataProvider.LocalPlayerDataMgr.ServantDataDirty = false;
                RefreshData();
            }
            // A promotion the server made plays its effect.
            if (DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTPROMOTE])
            {
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTPROMOTE] = false;
                if (promotePart != null)
                    promotePart.PlayEffect();
                RefreshData();
            }
            base.OnUpdate();
        }

        /// <summary>
        /// A page's tab: shows the servant's page its button names.
        /// </summary>
        private void OnSelectPage(UIEventDispatcher sender, string page)
        {
            m_Page = int.Parse(page);
            RefreshData();
        }

        /// <summary>
        /// 训练: trains the attribute its button names (0 attack, 1 defence, 2 HP).
        /// </summary>
        private void OnTrain(UIEventDispatcher sender, string type)
        {
            if (m_Servant != null)
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.TRAIN, int.Parse(type), m_Servant.guid_, false);
        }

        /// <summary>
        /// 重置训练: asks to confirm the reset of the attribute its button names.
        /// </summary>
        private void OnResetTrain(UIEventDispatcher sender, string type)
        {
            if (m_Servant != null)
                UIManager.Show<TrainConfirmWindow>(int.Parse(type), m_Servant);
        }

        private void RefreshData()
        {
            if (m_Servant == null)
                return;
            // The bag's own record, when it holds the servant, is the one kept up to date.
            ServantItemData current = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(m_Servant.guid_);
            if (current != null)
                m_Servant = current;
            for (int i = 0; i < pages.Length; ++i)
            {
                if (pages[i] != null)
                    pages[i].SetActive(i == m_Page);
            }
            ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(m_Servant.class_id_);
            servantName = cfg != null ? cfg.name_ : m_Servant.class_id_.ToString();
            servantLevel = "Lv." + m_Servant.level_;
            if (skillPart != null)
                skillPart.RefreshData(m_Servant);
            if (fatePart != null)
                fatePart.RefreshData(m_Servant);
            for (int i = 0; i < trainParts.Length; ++i)
            {
                if (trainParts[i] != null)
                    trainParts[i].FillData(m_Servant, i, false);
            }
            // The promotion and the energy transfer show only on their own pages.
            if (promotePart != null)
            {
                promotePart.Show(m_Page == 4);
                if (m_Page == 4)
                    promotePart.RefreshData(m_Servant);
            }
            if (transEnergyPart != null)
            {
                transEnergyPart.Show(m_Page == 5);
                if (m_Page == 5)
                    transEnergyPart.RefreshData(m_Servant);
            }
            RefreshDataBinders();
        }
    }
}
