using System.Collections.Generic;
using GameCommon;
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
    /// How the talent window opens: the page it shows first.
    /// </summary>
    public class TalentWindowLevelUpData
    {
        public int page;

        public TalentWindowLevelUpData(int page)
        {
            this.page = page;
        }
    }

    /// <summary>
    /// 天赋: the player's talents (those of the bag and those the servants learned), one row each.
    /// A row click selects the talent, shown with its level (its count_); its feed button marks a
    /// bag talent to be eaten. Level-up raises LEVEL_UP_TALENT (the talent, the eaten ones), and
    /// the talent the server pushed back shows at once; opened for a servant's slot
    /// (TalentWindowEquipData), replace raises REPLACE_TALENT (the slot, the talent).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/TalentWindow")]
    public class TalentWindow : UIWindow
    {
        [SerializeField]
        private UIListView talentList = null;

        [SerializeField]
        [HideInInspector]
        protected string selectedName = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string selectedLevel = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string feedCount = string.Empty;

        private List<ItemDataBase> m_Talents = new List<ItemDataBase>();

        private List<ItemDataBase> m_Feeds = new List<ItemDataBase>();

        private ItemDataBase m_Selected = null;

        private TalentWindowEquipData m_Slot = null;

        protected override bool OnInitialized()
        {
            talentList.dataBinder += BindTalent;
            talentList.selectItemEvent += OnSelectTalent;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            m_Slot = requestData as TalentWindowEquipData;
            m_Selected = null;
            m_Feeds.Clear();
            CollectTalents();
            talentList.Refresh(0, m_Talents.Count);
            ShowSelection();
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            // A pushed record of the selected talent (a level-up) takes the place of the one shown.
            if (m_Selected != null)
            {
                CollectTalents();
                ItemDataBase current = m_Talents.Find(talent => talent.guid_ == m_Selected.guid_);
                if (current != m_Selected)
                {
                    m_Selected = current;
                    m_Feeds.RemoveAll(feed => !m_Talents.Contains(feed));
                    talentList.Refresh(0, m_Talents.Count);
                    ShowSelection();
                }
            }
            base.OnUpdate();
        }

        /// <summary>
        /// The talents of the bag (items whose config is a talent), then those the servants
        /// learned.
        /// </summary>
        private void CollectTalents()
        {
            m_Talents.Clear();
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            foreach (ItemDataBase item in player.FullPlayerData.bag_data_.items_.Values)
            {
                ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(item.class_id_);
                if (cfg != null && (ItemTypes)cfg.data.item_type_ == ItemTypes.ITEM_TALENT)
                    m_Talents.Add(item);
            }
            foreach (ServantItemData servant in player.FullPlayerData.servant_bag_data_.items_.Values)
            {
                foreach (ItemDataBase talent in servant.talents_.learned_talents_.Values)
                    m_Talents.Add(talent);
            }
        }

        private static string TalentName(ItemDataBase item)
        {
            TalentCfgData cfg = TalentCfgHelper.Instance.Get(item.class_id_);
            if (cfg != null && cfg.name_ != string.Empty)
                return cfg.name_;
            ItemCfgDataHelper itemCfg = ItemCfgHelper.Instance.Get(item.class_id_);
            return itemCfg != null ? itemCfg.data.name_ : item.class_id_.ToString();
        }

        private bool BindTalent(UIListView sender, GameObject go, int index)
        {
            ItemDataBase item = m_Talents[index];
            UILabel[] labels = go.GetComponentsInChildren<UILabel>(true);
            if (labels.Length > 0)
                labels[0].text = TalentName(item);
            if (labels.Length > 1)
                labels[1].text = item.owner_guid_ != 0 ? "已装备" : (m_Feeds.Contains(item) ? "吞噬" : string.Empty);
            UIEventDispatcher[] buttons = go.GetComponentsInChildren<UIEventDispatcher>(true);
            for (int i = 0; i < buttons.Length; ++i)
                buttons[i].paramStr = index.ToString();
            return true;
        }

        private void OnSelectTalent(GameObject go, int index)
        {
            if (index < 0 || index >= m_Talents.Count)
                return;
            m_Selected = m_Talents[index];
            m_Feeds.Remove(m_Selected);
            talentList.Refresh();
            ShowSelection();
        }

        private void ShowSelection()
        {
            selectedName = m_Selected != null ? TalentName(m_Selected) : string.Empty;
            selectedLevel = m_Selected != null ? "Lv." + m_Selected.count_ : string.Empty;
            feedCount = m_Feeds.Count.ToString();
            RefreshDataBinders();
        }

        /// <summary>
        /// 吞噬: marks (or unmarks) a talent of the bag, not the selected one, to be eaten.
        /// </summary>
        private void OnToggleFeed(UIEventDispatcher sender, string index)
        {
            ItemDataBase item = m_Talents[int.Parse(index)];
            if (item == m_Selected || item.owner_guid_ != 0)
                return;
            if (!m_Feeds.Remove(item))
                m_Feeds.Add(item);
            talentList.Refresh();
            ShowSelection();
        }

        /// <summary>
        /// 升级: levels the selected talent up by eating the marked ones.
        /// </summary>
        private void OnLevelUp(UIEventDispatcher sender)
        {
            if (m_Selected == null)
                return;
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEVEL_UP_TALENT, m_Selected, new List<ItemDataBase>(m_Feeds));
            m_Feeds.Clear();
            ShowSelection();
        }

        /// <summary>
        /// 替换: puts the selected talent into the servant's slot the window opened for.
        /// </summary>
        private void OnReplace(UIEventDispatcher sender)
        {
            if (m_Selected == null || m_Slot == null)
                return;
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.REPLACE_TALENT, m_Slot, m_Selected);
        }
    }
}
