using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    /// <summary>
    /// 招募: the recruit window. Tab 0 employs heroes (the employ replies show one through
    /// StartRound or ten through tenTemplate); tab 1 is the seek-hero panel (newTemplatePart on
    /// newPartMask), whose ten draw shows through newTenTemplates and newShowTemplate. gray_mask
    /// covers the window while a result shows. isPause tells whether its draw animation is held
    /// while the game is away.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/RecruitWindow")]
    public sealed class RecruitWindow : UIWindow
    {
        public static bool isPause = false;

        /// <summary>Set while a draw waits for the server's result; the results clear it.</summary>
        public static bool isProcessStart = false;

        public UITabControl tabControl = null;
        public GameObject _tab_item_1 = null;
        public GameObject _tab_item_2 = null;
        public GameObject gray_mask = null;

        /// <summary>The employ tab's result views.</summary>
        public HeroShowTemplate showTemplate = null;
        public HeroTenRcruitTemplate tenTemplate = null;

        /// <summary>The seek-hero tab and its ten-draw result views.</summary>
        public GameObject newPartMask = null;
        public RecruitNewTemplate newTemplatePart = null;
        public HeroShowTemplate newShowTemplate = null;
        public HeroTenRcruitTemplate newTenTemplates = null;

        /// <summary>Whether the hero StartRound shows came as a class soul rather than a hero.</summary>
        [HideInInspector]
        public bool isLastSoul = false;

        protected override bool OnInitialized()
        {
            newTemplatePart.Init();
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            newTemplatePart.FlushAllData();
            base.OnRefresh();
        }

        /// <summary>
        /// Whether an employ of the lib's row can be asked for: a free employ is up.
        /// </summary>
        public bool isRecruitAllow(int row)
        {
            return DataProvider.UsableDataMgr.tagServantRcruitFree;
        }

        /// <summary>
        /// The employ kind of the lib's row sent with RECRUIT_TEST: 0 free while a free employ is
        /// up, else 1 paid.
        /// </summary>
        public int GetRecruitCostType(int row)
        {
            return DataProvider.UsableDataMgr.tagServantRcruitFree ? 0 : 1;
        }

        /// <summary>
        /// Shows the one hero an employ brought, over the gray mask.
        /// </summary>
        public void StartRound(short classID)
        {
            gray_mask.SetActive(true);
            showTemplate.SetWindow(this);
            showTemplate.PlayAnimation(classID, true, false, 5, true);
        }
    }
}
