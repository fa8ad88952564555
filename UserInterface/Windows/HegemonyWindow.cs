/*
 * Hosts five panels found under maskReference (depart, camp, ShuaiYin, record and defend) and
 * shows only the one that matches the selected tab. OnInitialized collects the panels and calls
 * Init on each one. OnPreShow resets the shared depart status and picks the tab: the remembered
 * index after a rollback, or the tab control's default otherwise. OnTabChanged routes the chosen
 * index to UpdateFunPart, unless a match is running or has finished. Show and hide are reported to
 * GuideManager under one fixed id.
 */
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/HegemonyWindow")]
    public class HegemonyWindow : UIWindow
    {
        /// <summary>
        /// This field is static, so any code can use it to force the tab for the next OnTabChanged.
        /// That call uses the value once and then resets it to -1, which means "no override".
        /// </summary>
        public static int selectIndex = -1;

        public GameObject departTab = null;
        [SerializeField] 
        private GameObject funBtnRoot = null;
        [HideInInspector]
        public UITabControl tabControl = null;
        public HegemonyDepartTemplate departPart = null;
        public HegemonyRecordTemplate recordPart = null;
        
        public HegemonyShuaiYinTemplate shuaiYinPart = null;
        public HegemonyCampTemplate campPart = null;
        public HegemonyDefendTemplate defendPart = null;

        public GameObject maskReference = null;
        
        private bool rollbackFlag = false;

        /// <summary>
        /// Set on every UpdateFunPart call, and read back after a rollback so the window returns to
        /// the same tab.
        /// </summary>
        private int curTabIndex = 0;//记住当前停在了那个窗口上

        /// <summary>
        /// The same id is passed to GuideManager on both show and hide, so both calls refer to this
        /// window.
        /// </summary>
        private int GuideWindowID = "HegemonyWindow".GetHashCode();
        
        protected override bool OnInitialized()
        {
           // tabControl is only fetched when funBtnRoot is set; otherwise the serialized value is
           // kept, and the code further down dereferences it either way.
           if (funBtnRoot != null)
           {
                tabControl = funBtnRoot.GetComponent<UITabControl>();
           }
            // Passing true includes inactive children. Indexing [0] takes the first match and
            // throws if maskReference has no such child.
            departPart = maskReference.GetComponentsInChildren<HegemonyDepartTemplate>(true)[0];
            recordPart = maskReference.GetComponentsInChildren<HegemonyRecordTemplate>(true)[0];
            campPart = maskReference.GetComponentsInChildren<HegemonyCampTemplate>(true)[0];
            shuaiYinPart = maskReference.GetComponentsInChildren<HegemonyShuaiYinTemplate>(true)[0];
            defendPart = maskReference.GetComponentsInChildren<HegemonyDefendTemplate>(true)[0];
            tabControl.selectIndex = tabControl.defaultSelect;
           //Awake先与Start执行 OnInitialize要在下一帧的Awake之前执行 Start可能现在下一帧的Awake之后执行  所以都在OnInitialized中实现
           departPart.Init();
           recordPart.Init();
           shuaiYinPart.Init();
           campPart.Init();
           defendPart.Init();
           return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            // Each show starts the depart panel in the before-match state with auto search off, so
            // OnTabChanged accepts tab switches again.
            HegemonyDepartTemplate.curStatus = DEPART_STATUS.MATCH_BEFORE;
            HegemonyDepartTemplate.isAutoSearch = false;
            if (rollbackFlag)
            {
                // On a return by rollback the tab is set to the remembered index, so the last tab
                // stays.
                tabControl.selectIndex = curTabIndex;
            }
            else
            {
                tabControl.selectIndex = tabControl.defaultSelect;
            }

            rollbackFlag = false;
            base.OnPreShow();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            // The depart panel's clock advances every frame while this window updates, whichever
            // tab is visible.
            departPart.UpdateClock();
            base.OnUpdate();
        }

        protected override void OnPreHide()
        {
            
            base.OnPreHide();
        }

        protected override void OnPostHide()
        {
            // Setting -1 leaves no tab selected while hidden; OnPreShow picks one again on the
            // next show.
            tabControl.selectIndex = -1;
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

        public void OnTabChanged()
        {
            // While a match is in progress or finished, tab changes are ignored and the current
            // panel stays.
            if (HegemonyDepartTemplate.curStatus != DEPART_STATUS.MATCH_PROCESS && HegemonyDepartTemplate.curStatus != DEPART_STATUS.MATCH_AFTER)
            {
                if (selectIndex != -1)
                {
                    UpdateFunPart(selectIndex);
                }
                else
                {
                      UpdateFunPart(tabControl.selectIndex);
                }

                // Clears the one-shot override so later tab changes use the tab control's own
                // index.
                selectIndex = -1;
            }
        }

        /// <summary>
        /// Index mapping: 0 is depart, 1 is camp, 2 is ShuaiYin, 3 is record and 4 is defend. An
        /// index outside 0 to 4 changes no panel but is still stored in curTabIndex.
        /// </summary>
        private void UpdateFunPart(int index)
        {
            curTabIndex = index;
            
            if (index == 2)
            {
                departPart.Show(false);
                recordPart.Show(false);
                campPart.Show(false);
                shuaiYinPart.Show(true);
                defendPart.Show(false);
                shuaiYinPart.FlushData();
            }
            else if (index == 0)
            {
                departPart.Show(true);
                recordPart.Show(false);
                shuaiYinPart.Show(false);
                campPart.Show(false);
                defendPart.Show(false);
                // Before a match, the depart panel refreshes with no argument; in any other state
                // it is redrawn from its own hegemonyFullData.
                if (HegemonyDepartTemplate.curStatus == DEPART_STATUS.MATCH_BEFORE)
                {
                    departPart.Flush();
                }
                else
                {
                    departPart.Flush(departPart.hegemonyFullData);
                }
            }
            else if (index == 1)
            {
                departPart.Show(false);
                recordPart.Show(false);
                shuaiYinPart.Show(false);
                campPart.Show(true);
                defendPart.Show(false);
                campPart.Flush();
            }
            else if (index == 3)
            {
                departPart.Show(false);
                recordPart.Show(true);
                campPart.Show(false);
                shuaiYinPart.Show(false);
                defendPart.Show(false);
                recordPart.Flush();
            }
            else if (index == 4)
            {
                departPart.Show(false);
                recordPart.Show(false);
                campPart.Show(false);
                shuaiYinPart.Show(false);
                defendPart.Show(true);
                defendPart.Flush();
            }
        }

        protected override void OnPostShow()
        {
            if (rollbackFlag)
            {
                if (curTabIndex == 2)
                {
                    shuaiYinPart.FlushData();
                }
                else if (curTabIndex == 1)
                { 
                }
                else if (curTabIndex == 0)
                {
                    // After rollback, tab 0 refreshes the depart part, tab 2 the ShuaiYin part and
                    // tab 3 the records; tab 1 is left as it was.
                    if (HegemonyDepartTemplate.curStatus == DEPART_STATUS.MATCH_BEFORE)
                    {
                        departPart.Flush();
                    }
                    else
                    {
                        departPart.Flush(departPart.hegemonyFullData);
                    }
                }
                else if (curTabIndex == 3)
                {
                    recordPart.Flush();
                }
                rollbackFlag = false;
            }
            // GuideManager is told the window is shown after any rollback refresh, whether or not
            // a rollback happened.
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        /// <summary>
        /// Called when the window is re-shown from the rollback stack. The flag makes the next
        /// OnPreShow restore curTabIndex instead of the default tab. It passes no request data.
        /// </summary>
        protected override object OnRequestShowByRollback()
        {
            rollbackFlag = true;
            return null;
        }
    }
}
