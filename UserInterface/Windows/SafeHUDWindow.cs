/*
 * Drives the main in-game HUD window. OnPrepared creates a head-tips manager that the public
 * head-tip methods forward to, so those methods work only after OnPrepared has run. OnUpdate feeds
 * the manager its lifetime and updates it. Each frame that is not paused, it advances a PvP
 * elapsed-seconds clock, syncs the top-right badge tags with UsableDataMgr flags, and pops at most
 * one queued servant-gain window. The top-right panel switches between an NPC head texture and a
 * scene name with an icon. A chat review label is rebuilt through a ChatWindow handler that is
 * subscribed on initialize and removed on shutdown.
 */
using System.Collections.Generic;
using CoreSystem.Asset;
using GameCommon;
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 主界面
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/SafeHUDWindow")]
    public sealed class SafeHUDWindow : Basis.UIWindow
    {
        /// <summary>
        /// 头顶上飘的NPC状态
        /// </summary>
        [SerializeField]
        private Common.HeadTipsObject headTipsTemplate = null;

        /// <summary>
        /// InitHeadTips reads this only once, when it passes it to the manager's Initialize, so
        /// changing it after OnPrepared has no effect on the pool.
        /// </summary>
        [SerializeField]
        private int headTipsPoolSize = 0;

        /// <summary>
        /// 头顶上飘的NPC状态的持续时间
        /// </summary>
        public float headTipsLifeTime = 3f;

        /// <summary>
        /// 头顶上飘的NPC状态管理
        /// </summary>
        private Common.HeadTipsManager m_HeadTipsMgr = null;

        /// <summary>
        /// Groups the top-right panel references that are assigned in the Inspector; buttonList and
        /// lastHeadPath are runtime state and are filled by InitTopRightElement and
        /// SetNpcHeadTexture.
        /// </summary>
        [System.Serializable]
        public sealed class TopRightElement
        {
            /// <summary>
            /// SetNpcHeadTexture prepends this to its argument, so a path "npc01" is requested as
            /// "Textures/UI/Head/npc01".
            /// </summary>
            [HideInInspector]
            public static string HEAD_PATH = "Textures/UI/Head/";

            public UIGrid mGrid = null;

            /// <summary>
            /// Holds buttons in the order GetComponentsInChildren returns them, and AddBtn indexes
            /// into that order with fixed indices 0 to 4.
            /// </summary>
            [HideInInspector]
            public List<UIButton> buttonList = new List<UIButton>();

            public GameObject mPointsParent = null;

            public UILabel mPointName = null;

            public UISprite mPointIcon = null;

            public UITexture mNpcHead = null;

            /// <summary>
            /// Starts empty, so a first SetNpcHeadTexture(string.Empty) returns at the duplicate
            /// check, while a first SetNpcHeadTexture(null) passes it and hides the head.
            /// </summary>
            [HideInInspector]
            public string lastHeadPath = string.Empty;

            /// <summary>
            /// UpDateUseableTag only ever hides battleSelectTag and shopTag, while activeTag,
            /// recruitTag and emailTag follow UsableDataMgr flags.
            /// </summary>
            public GameObject battleSelectTag = null;

            public GameObject activeTag = null;

            public GameObject recruitTag = null;

            public GameObject shopTag = null;

            public GameObject emailTag = null;
        }

        [SerializeField]
        private TopRightElement topRightElement = null;

        /// <summary>
        /// 获得头顶上飘的状态管理
        /// </summary>
        public Common.HeadTipsManager HeadTips
        {
            // Returns null until OnPrepared has called InitHeadTips.
            get
            {
                return m_HeadTipsMgr;
            }
        }

        /// <summary>
        /// 生成一个头顶上飘的状态。
        /// </summary>
        /// <param name="go"></param>
        void GenerateHeadTips(GameObject go)
        {
            // Every head-tip forwarder dereferences m_HeadTipsMgr without a check, so calling one
            // before OnPrepared throws NullReferenceException.
            m_HeadTipsMgr.GenerateHeadTips(go);
        }

        /// <summary>
        /// 生成一个指定内容的头顶状态
        /// </summary>
        /// <param name="go"></param>
        /// <param name="contentMask"></param>
        void GenerateHeadTips(GameObject go, int contentMask)
        {
            m_HeadTipsMgr.GenerateHeadTips(go, contentMask);
        }

        /// <summary>
        /// 生成一个指定内容的头顶状态，提供常驻显示选项
        /// </summary>
        /// <param name="go"></param>
        /// <param name="contentMask"></param>
        /// <param name="alwaysDisplay"></param>
        public void GenerateHeadTips(GameObject go, int contentMask, bool alwaysDisplay)
        {
            m_HeadTipsMgr.GenerateHeadTips(go, contentMask, alwaysDisplay);
        }

        /// <summary>
        /// 收集一个头顶上飘的状态。
        /// </summary>
        /// <param name="go"></param>
        public void CollectHeadTips(GameObject go)
        {
            m_HeadTipsMgr.CollectHeadTips(go);
        }

        /// <summary>
        /// 收集所有已生效的头顶上飘的状态。
        /// </summary>
        public void CollectHeadTipsAll()
        {
            m_HeadTipsMgr.CollectHeadTipsAll();
        }

        /// <summary>
        /// 让头顶上飘的状态停留。
        /// </summary>
        /// <param name="go"></param>
        public void TouchHeadTips(GameObject go)
        {
            m_HeadTipsMgr.TouchHeadTips(go);
        }

        /// <summary>
        /// 改变指定对象的显示名（白色）。
        /// </summary>
        /// <param name="go"></param>
        /// <param name="showName"></param>
        /// <returns></returns>
        public bool ChangeName(GameObject go, string showName)
        {
            return ChangeName(go, showName, Color.white);
        }

        /// <summary>
        /// 改变指定对象的显示名(指定颜色)。
        /// </summary>
        /// <param name="go"></param>
        /// <param name="showName"></param>
        /// <returns></returns>
        public bool ChangeName(GameObject go, string showName, Color color)
        {
            // The bool result comes straight from the manager, and the white-colour overload above
            // routes here.
            return m_HeadTipsMgr.ChangeName(go, showName, color);
        }

        /// <summary>
        /// 改变指定对象的血栏显示值(白色，最多支持三位小数，多余的会四舍五入)。
        /// </summary>
        /// <param name="go"></param>
        /// <param name="hp"></param>
        /// <returns></returns>
        public bool ChangeHP(GameObject go, float hp)
        {
            return ChangeHP(go, hp, Color.white);
        }

        /// <summary>
        /// 改变指定对象的血栏显示值（指定字体颜色，最多支持三位小数，多余的会四舍五入）。
        /// </summary>
        /// <param name="go"></param>
        /// <param name="hp"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public bool ChangeHP(GameObject go, float hp, Color color)
        {
            // The bool result is the manager's, and the white overload above calls this with
            // Color.white.
            return m_HeadTipsMgr.ChangeHP(go, hp, color);
        }

        void InitHeadTips()
        {
            m_HeadTipsMgr = new Common.HeadTipsManager();
            if (m_HeadTipsMgr != null)
            {
                // The lifetime is copied before Initialize so the manager starts with the
                // Inspector value instead of its own default.
                m_HeadTipsMgr.headTipsLifeTime = headTipsLifeTime;
                m_HeadTipsMgr.Initialize(
                    transform,
                    headTipsTemplate,
                    headTipsPoolSize);
            }
        }

        void UpdateHeadTips()
        {
            if (m_HeadTipsMgr != null)
            {
                // Copied again every frame, so edits to the public headTipsLifeTime take effect on
                // the next update.
                m_HeadTipsMgr.headTipsLifeTime = headTipsLifeTime;
                m_HeadTipsMgr.Update();
            }
        }

        void ShutdownHeadTips()
        {
            // The null check lets OnShutdown run safely even when OnPrepared never created the
            // manager.
            if (m_HeadTipsMgr != null)
            {
                m_HeadTipsMgr.Shutdown();
            }
        }

        protected override bool OnInitialized()
        {
            // Paired with the removal in OnShutdown; an OnInitialized without a shutdown in
            // between would add the handler twice and rebuild the label twice per call.
            ChatWindow.ReviewChatMessageHander += UpdataReviewChatMessage;
            return base.OnInitialized();
        }

        protected override bool OnPrepared()
        {
            // The manager is created here rather than in OnInitialized, which is why HeadTips is
            // null before this window is prepared.
            InitHeadTips();

            InitTopRightElement();

            return base.OnPrepared();
        }

        [SerializeField]
        private UILabel pvpFloatTime = null;

        /// <summary>
        /// Formats seconds as zero-padded minutes and seconds: 75 gives "01:15", 605 gives "10:05".
        /// Minutes are not capped, so 6000 gives "100:00", and zero or negative input gives
        /// "00:00".
        /// </summary>
        string ConvertTimeFormatCustom(int t)
        {
            if (t <= 0)
            {
                return "00:00";
            }
            string str = "";
            // Integer division drops the seconds, and the remainder below supplies them.
            int minites = t / 60;
            if (minites < 10)
                str += "0" + minites.ToString();
            else
                str += minites.ToString();
            str += ":";
            int secends = t % 60;
            if (secends < 10)
                str += "0" + secends.ToString();
            else
                str += secends.ToString();
            return str;
        }

        /// <summary>
        /// Holds the elapsed seconds shown in pvpFloatTime; OnOpenPvpWindow copies it into
        /// BetBucketTabElement.pvpTime.
        /// </summary>
        public int curTime = 0;

        /// <summary>
        /// StartClock sets this, and nothing in this class clears it, so once started the clock
        /// keeps counting.
        /// </summary>
        bool isClock = false;

        /// <summary>
        /// Accumulates frame time until one whole second has passed.
        /// </summary>
        float tempTime = 0;

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // When the game is paused, the clock, head tips, badge tags and servant pop-ups all
            // freeze, not just the time-scaled parts.
            if (Time.timeScale == 0)
            {
                return;
            }

            if (isClock)
            {
                tempTime += Time.deltaTime;

                if (tempTime >= 1)
                {
                    // Resetting to zero rather than subtracting one drops the overshoot: a frame
                    // that lifts tempTime to 1.2 loses 0.2 s, and at most one second is counted
                    // per frame.
                    tempTime = 0;
                    curTime += 1;
                    // The label changes only on a tick, so right after StartClock it keeps its old
                    // text for up to a second.
                    this.pvpFloatTime.text = ConvertTimeFormatCustom(curTime);

                }
            }

            UpdateHeadTips();

            UpDateUseableTag();

            // Runs every frame, so the servant pop-up queue drains at most one entry per frame.
            CheckPopUpList();
        }
        //检查弹出是否有有列表任务
        private void CheckPopUpList()
        {
            // A window is shown only while none is flagged as showing; this method sets
            // isShowServant but never clears it, so the queue waits until it is reset elsewhere.
            if (ServantGainPopUpWindow.PopUpServants.Count != 0 && !ServantGainPopUpWindow.isShowServant)
           {
               ServantGainPopUpWindow.isShowServant = true;
               // The head entry is read before RemoveAt(0), so servants pop up in the order they
               // were queued.
               short servant_cid_ = ServantGainPopUpWindow.PopUpServants[0].class_id_;
               Basis.UIManager.Show<ServantGainPopUpWindow>(servant_cid_);
               ServantGainPopUpWindow.PopUpServants.RemoveAt(0);
            }
        }

        /// <summary>
        /// 开始计时
        /// </summary>
        /// <param name="valTime"></param>
        public void StartClock(int valTime)
        {
            // tempTime is not reset, so a fraction left over from an earlier run can make the
            // first tick arrive in under a second.
            curTime = valTime;
            isClock = true;
        }


        protected override void OnPreShow()
        {
            // The handler is a multicast delegate, so this replays the stored review list to every
            // subscriber, refreshing this window's label before it appears.
            if (ChatWindow.ReviewChatMessageHander != null)
            {
                ChatWindow.ReviewChatMessageHander(ChatWindow.review_ChatMessageList);
            }
            
            // Every show re-activates buttons 0 to 4 and repositions the grid.
            RefreshTopRightToolButton();
            base.OnPreShow();
        }

        protected override void OnShutdown()
        {
            // Unsubscribing stops a shut-down window from receiving chat review updates.
            ChatWindow.ReviewChatMessageHander -= UpdataReviewChatMessage;
            ShutdownHeadTips();
            base.OnShutdown();
        }

        /// <summary>
        /// 打开PvpWindow
        /// </summary>
        void OnOpenPvpWindow(Controls.UIEventDispatcher sender)
        {
            // Elapsed time is stored only when the PvP state is not IDLE. The value comes from the
            // instance registered with UIManager, not from this.
            if (BetBucketTabElement.curType != PVPTYPE.IDLE)
            {
                BetBucketTabElement.pvpTime = Basis.UIManager.Window<SafeHUDWindow>().curTime;
            }
            // The float window is hidden before PvpWindow is shown, so the two are not visible
            // together.
            Basis.UIManager.Window<SafeHUDWindow>().pvpFloatWindow.SetActive(false);
            Basis.UIManager.Show<PvpWindow>();
        }

        [SerializeField]
        public GameObject pvpFloatWindow = null;

        /// <summary>
        /// Calls SetActive only when the state actually changes, which avoids redundant activation
        /// work.
        /// </summary>
        void ChangeTagActive(UISprite sp, bool bol)
        {
            if (sp.gameObject.activeSelf != bol)
            {
                sp.gameObject.SetActive(bol);
            }
        }

        void OnApplicationFocus(bool pauseStatus)
        {
            if (!pauseStatus)
            {
                if (RecruitWindow.isPause)
                {
                }
            }
        }

      

        #region 右上角按钮
        
        /// <summary>
        /// Tolerates a missing panel or grid, leaving buttonList empty so AddBtn activates nothing.
        /// </summary>
        void InitTopRightElement()
        {
            if (topRightElement == null)
            {
                return;
            }

            if (topRightElement.mGrid != null)
            {
                // includeInactive is true so hidden buttons are collected too; AddBtn depends on
                // this to switch them on. Each call appends, so a second call would duplicate
                // entries.
                var btnCells = topRightElement.mGrid.GetComponentsInChildren<UIButton>(true);
                topRightElement.buttonList.AddRange(btnCells);
            }
        }

        void RefreshTopRightToolButton()
        {
            // Fixed indices 0 to 4, and AddBtn skips any index beyond the collected button count.
            AddBtn(0);
            AddBtn(1);
            AddBtn(2);
            AddBtn(3);
            AddBtn(4);
        }

        public void UpDateUseableTag()
        {
            if (topRightElement == null)
            {
                return;
            }

            if (topRightElement.recruitTag != null)
            {
                // Compares before calling SetActive, because this runs every frame.
                if (topRightElement.recruitTag.activeSelf != Data.DataProvider.UsableDataMgr.tagServantRcruitFree)
                {
                    topRightElement.recruitTag.SetActive(Data.DataProvider.UsableDataMgr.tagServantRcruitFree);
                }
            }
            if (topRightElement.activeTag != null)
            {
                if (Data.DataProvider.UsableDataMgr.tagActivity)
                {
                    if (!topRightElement.activeTag.activeSelf)
                    {
                        topRightElement.activeTag.SetActive(true);
                    }
                }
                else
                {
                    if (topRightElement.activeTag.activeSelf)
                    {
                        topRightElement.activeTag.SetActive(false);
                    }
                }
            }
            // These two tags are forced hidden regardless of any data flag.
            if (topRightElement.battleSelectTag != null)
            {
                if (topRightElement.battleSelectTag.activeSelf)
                {
                    topRightElement.battleSelectTag.SetActive(false);
                }
            }
            if (topRightElement.shopTag != null)
            {
                if (topRightElement.shopTag.activeSelf)
                {
                    topRightElement.shopTag.SetActive(false);
                }
            }
            if (topRightElement.emailTag != null)
            {
                if (topRightElement.emailTag.activeSelf != Data.DataProvider.UsableDataMgr.tagEmail)
                {
                    topRightElement.emailTag.SetActive(Data.DataProvider.UsableDataMgr.tagEmail);
                }
            }
        }

        public void AddBtn(byte index)
        {
            if (topRightElement == null)
            {
                return;
            }
            
            // An out-of-range index is skipped, but Reposition still runs, so mGrid must be
            // assigned whenever topRightElement exists.
            if (topRightElement.buttonList.Count > index)
            {
                topRightElement.buttonList[index].gameObject.SetActive(true);
            }

            topRightElement.mGrid.Reposition();
        }

        public void SetNpcHeadTexture(string path)
        {
            if (topRightElement == null)
            {
                return;
            }

            // 头像文件未准备好
            if (topRightElement.mNpcHead == null)
            {
                return;
            }

            // 去重
            if (topRightElement.lastHeadPath == path)
            {
                return;
            }
            // The path is recorded before the load finishes, so repeating the same path while it
            // is loading is ignored.
            topRightElement.lastHeadPath = path;

            // A null or empty path hides the head but does not re-show the points panel.
            if (string.IsNullOrEmpty(path))
            {
                // 清掉头像显示
                if (topRightElement.mNpcHead.gameObject.activeSelf)
                {
                    topRightElement.mNpcHead.gameObject.SetActive(false);
                }
            }
            else
            {
                // The callback runs when loading completes: it hides the points panel, shows the
                // head and assigns the texture. The `as` cast yields a null texture if the loaded
                // source is not a Texture.
                RequestLoad(TopRightElement.HEAD_PATH + path, 1, args =>
                    {
                        // 关掉坐标信息面板，启用头像显示
                        if (topRightElement.mPointsParent.activeSelf)
                        {
                            topRightElement.mPointsParent.SetActive(false);
                        }
                        if (!topRightElement.mNpcHead.gameObject.activeSelf)
                        {
                            topRightElement.mNpcHead.gameObject.SetActive(true);
                        }
                        topRightElement.mNpcHead.mainTexture = (args.source as Texture);
                    });
                BeginLoad();
            }
        }

        public void SetTaskSceneName(string str, string spName)
        {
            // Nothing here is null-checked, so topRightElement and all four referenced fields must
            // be assigned. lastHeadPath is not cleared, so a later SetNpcHeadTexture with the same
            // path returns early and the head stays hidden.
            if (topRightElement.mNpcHead.gameObject.activeSelf)
            {
                topRightElement.mNpcHead.gameObject.SetActive(false);
            }
            if (!topRightElement.mPointsParent.activeSelf)
            {
                topRightElement.mPointsParent.SetActive(true);
            }
            topRightElement.mPointName.text = str;
            topRightElement.mPointIcon.spriteName = spName;
        }

        /// <summary>
        /// 寻找任务
        /// </summary>
        /// <param name="sender"></param>
        void OnFindWayButtonClick(Controls.UIEventDispatcher sender)
        {
            var local_player = Data.DataProvider.SceneObjProvider.GetRealLocalPlayer();
            var local_servant = Data.DataProvider.SceneObjProvider.GetActivedServant();
            // The first entry of this list wins and is addressed by task_id_. The second list
            // below is consulted only when this one is empty.
            var task_info_main_line = local_player.GetAllObtainedTaskByType((sbyte)GameData.TaskTypes.eTT_MainTask);
            if (task_info_main_line.Count > 0)
            {
                local_player.OnTaskFindWay(local_servant, task_info_main_line[0].task_id_);
            }
            else
            {
                var task_main_line = local_player.GetAllObtainTaskByType((sbyte)GameData.TaskTypes.eTT_MainTask);
                // When neither list holds a main-line task, the click does nothing.
                if (task_main_line.Count <= 0)
                {
                    return;
                }
                var data = task_main_line[0];
                if (null != data)
                {
                    // Entries in this second list carry their id under data.id_, unlike the first
                    // list's task_id_.
                    local_player.OnTaskFindWay(local_servant, data.data.id_);
                }
            }
        }

        /// <summary>
        /// 进入战斗选择界面
        /// </summary>
        /// <param name="sender"></param>
        void OnPointsButtonClick(Controls.UIEventDispatcher sender)
        {
            Basis.UIManager.Show<BattleSelectWindow>();
        }

        /// <summary>
        /// 进入排行榜界面
        /// </summary>
        /// <param name="sender"></param>
        void OnRankButtonClick(Controls.UIEventDispatcher sender)
        {
            Basis.UIManager.Show<Window.TotalRankWindow>(0);
        }

        /// <summary>
        /// 进入活动界面
        /// </summary>
        /// <param name="sender"></param>
        void OnActivityButtonClick(Controls.UIEventDispatcher sender)
        {
            Events.UiEventsDispatcher.Instance.RaiseEvent(Events.UiEventTypes.OPEN_REMARK, 3);
        }

        /// <summary>
        /// 进入招募界面
        /// </summary>
        /// <param name="sender"></param>
        void OnRecruitButtonClick(Controls.UIEventDispatcher sender)
        {
            var local_player = Data.DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // If recruiting is enabled, only an event is raised; otherwise the player gets a fly
            // tip explaining the limit.
            if (local_player.IsGameFunctionEnable(GameFunctionTypes.RECRUIT))
            {
                Events.UiEventsDispatcher.Instance.RaiseEvent(Events.UiEventTypes.FLUSH_RECRUIT);
            }
            else
            {
                var gunctionLimitData = GameObj.Configs.FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.RECRUIT);
                // If the recruit function has no limit config, the click gives no feedback.
                if (null != gunctionLimitData)
                {
                    // The key is built by appending open_type_, so open_type_ 2 looks up
                    // "Level_Limit_Text2". The text it returns is then used as a format string
                    // with valStr filling its placeholder.
                    var limitText = Localization.Get("Level_Limit_Text" + gunctionLimitData.open_type_);
                    var valStr = GameObj.Configs.FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.RECRUIT);

                    FlyTipsWindow.PushFlyTips(string.Format(limitText, valStr));
                }
            }
        }

        /// <summary>
        /// 进入商城界面
        /// </summary>
        /// <param name="sender"></param>
        void OnShopButtonClick(Controls.UIEventDispatcher sender)
        {
            Basis.UIManager.Show<ShopWindow>((sbyte)ShopType.ST_NORMAL, 0);
        }

        /// <summary>
        /// 英雄试炼界面
        /// </summary>
        /// <param name="sender"></param>
        void OnHeroMissionButtonClick(Controls.UIEventDispatcher sender)
        {
            Basis.UIManager.Show<HeroMissionSelectWindow>();
        }

        /// <summary>
        /// 聊天界面
        /// </summary>
        /// <param name="sender"></param>
        void OnChatButtonClick(Controls.UIEventDispatcher sender)
        {
            Basis.UIManager.Show<ChatWindow>();
        }

        /// <summary>
        /// 我要变强界面
        /// </summary>
        /// <param name="sender"></param>
        void OnEnhanceButtonClick(Controls.UIEventDispatcher sender)
        {
            Basis.UIManager.Show<EnhanceWindow>((sbyte)0);
        }

        /// <summary>
        /// 背包界面
        /// </summary>
        /// <param name="sender"></param>
        void OnStorePackButtonClick(Controls.UIEventDispatcher sender)
        {
            Basis.UIManager.Show<StorePackWindow>();
        }

        /// <summary>
        /// 设置界面
        /// </summary>
        /// <param name="sender"></param>
        void OnSettingButtonClick(Controls.UIEventDispatcher sender)
        {
            Basis.UIManager.Show<SettingConfigWindow>();
        }

        /// <summary>
        /// 江湖(邮件)界面
        /// </summary>
        /// <param name="sender"></param>
        void OnJianghuButtonClick(Controls.UIEventDispatcher sender)
        {
            Basis.UIManager.Show<JianghuWindow>();
        }

        /// <summary>
        /// Rebuilt from scratch on every UpdataReviewChatMessage call.
        /// </summary>
        public string chatReviewMessage = string.Empty;

        [SerializeField]
        private UILabel chatReviewLabel = null;

        void UpdataReviewChatMessage(List<ChatInfo> reviewchatlist)
        {
            chatReviewMessage = string.Empty;
            // Walks the list backwards, so [A, B, C] renders as C, B, A on separate lines. The
            // last entry gets no trailing newline, and an empty list gives an empty label.
            for (int i = reviewchatlist.Count - 1; i >= 0; i--)
            {
                // The NGUI colour tag [00cc33] ... [-] colours only the sender name and colon; the
                // message text keeps the label's own colour.
                chatReviewMessage += "[00cc33]" + reviewchatlist[i].sender_name_ + "：[-]" + reviewchatlist[i].msg_content_;
                if (i != 0)
                {
                    chatReviewMessage += "\n";
                }
            }

            // The label is optional, but chatReviewMessage is still updated when it is unassigned.
            if (chatReviewLabel != null)
            {
                chatReviewLabel.text = chatReviewMessage;
            }
        }

        #endregion
    }
}
