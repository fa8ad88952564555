/*
 * Keeps recent chat for each channel in static lists that every window instance shares: 20 world
 * entries, 20 guild entries and a 3-entry review list. The selected channel is shown through a
 * list view of ChatTemplate rows. New messages come in through the static GetChatMessageHander
 * delegate, which an initialized window binds to RefreshChatMessage, or through AddChatInfo, which
 * only stores them. Typed text is raised as a CHAT_MESSAGE event, or, when it starts with '@', it
 * is parsed by ParseCommandToMethod and run by ProcessCommand, and the result comes back as a
 * local chat line. OnInitialized adds the handlers that OnShutdown removes.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Assistant;
using EngineCommon.Components;
using GameCommon.Time;
using UnityEngine;
using GameObj;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/ChatWindow")]
    public class ChatWindow : UIWindow
    {
        [SerializeField]
        private UITabControl m_tabControl = null;
        [SerializeField]
        private UIListView m_listView = null;
        [SerializeField]
        private UIInput m_chatMessageInput = null;
        [SerializeField]
        UILabel channelLabel = null;

        /// <summary>
        /// Number of rows on one page of the list view. OnTableChange and RefreshChatDataUI use it
        /// to choose which messages are visible.
        /// </summary>
        private int onePageChatMessageCount = 6;

        #region Method
        /// <summary>
        /// Static entry point for new messages. It stays null until a window's OnInitialized adds
        /// RefreshChatMessage to it.
        /// </summary>
        public delegate void GetChatMessage(ChatInfo chat);
        public static GetChatMessage GetChatMessageHander = null;

        /// <summary>
        /// Receives the whole review list after AddReviewChatMessage or the clear command changes
        /// it. It is invoked only when it is not null.
        /// </summary>
        public delegate void ReviewChatMessage(List<ChatInfo> reviewchatlsit);
        public static ReviewChatMessage ReviewChatMessageHander = null;

        /// <summary>
        /// Cap for each channel list. Adding at the cap first drops index 0, so a 21st world
        /// message evicts the oldest and the count stays at 20.
        /// </summary>
        private static int maxChatMessageCount = 20;
        /// <summary>
        /// Cap for review_ChatMessageList, which keeps only the three most recent messages.
        /// </summary>
        private static int maxReviewChatMessageCount = 3;

        /// <summary>
        /// These lists are static, so messages survive the window being shut down and every
        /// instance sees them. AddChatInfo can fill them while no window is open.
        /// </summary>
        public static List<ChatInfo> word_ChatMessageList = new List<ChatInfo>();
        public static List<ChatInfo> guild_ChatMessageList = new List<ChatInfo>();
        public static List<ChatInfo> review_ChatMessageList = new List<ChatInfo>();

        /// <summary>
        /// The channel whose list FillChatMessageData binds and whose incoming messages trigger a
        /// redraw. It starts as world and changes only in OnTableChange.
        /// </summary>
        ChatChannelTypes m_chatChannelType = ChatChannelTypes.CHANNEL_WORLD;

        /// <summary>
        /// 窗口初始化，窗口对象创建之后运行，有且仅有一次
        /// </summary>
        protected override bool OnInitialized()
        {
            // Starting on world matches InitChatMessage, which always sizes the list view from the
            // world list.
            m_chatChannelType = ChatChannelTypes.CHANNEL_WORLD;

            m_tabControl.onSwitchGuard += onSwitchGuard;
            m_listView.dataBinder += FillChatMessageData;

            // Binds this instance to the static delegate so it redraws on each incoming message.
            // OnShutdown removes the binding so that a shut window is no longer called.
            GetChatMessageHander += RefreshChatMessage;
            return base.OnInitialized();
        }

        /// <summary>
        /// Set just before a command result is posted, so RefreshChatMessage keeps that line out of
        /// the review list. RefreshChatMessage clears it after every call.
        /// </summary>
        bool isLocaMessage = false;

        /// <summary>
        /// 窗口预备，窗口对象显示之前运行，可以运行多次
        /// </summary>
        protected override bool OnPrepared()
        {
            // Runs each time the window is shown, so the list view is resized to the current world
            // message count whenever the window appears.
            InitChatMessage();
            return base.OnPrepared();
        }

        /// <summary>
        /// 清理和回收执行
        /// </summary>
        protected override void OnShutdown()
        {
            m_tabControl.onSwitchGuard -= onSwitchGuard;
            m_listView.dataBinder -= FillChatMessageData;

            GetChatMessageHander -= RefreshChatMessage;

            base.OnShutdown();
        }


        /// <summary>
        /// List view binder that fills the row at index from the current channel's list. It returns
        /// true for any channel, and leaves the row untouched when the channel is neither world nor
        /// guild.
        /// </summary>
        private bool FillChatMessageData(UIListView sender, GameObject go, int index)
        {
            ChatTemplate chatTemplate = go.GetComponent<ChatTemplate>();

            if (m_chatChannelType == ChatChannelTypes.CHANNEL_WORLD)
            {
                chatTemplate.SetChatTemplate(word_ChatMessageList[index]);
            }
            else if (m_chatChannelType == ChatChannelTypes.CHANNEL_FACTION)
            {
                chatTemplate.SetChatTemplate(guild_ChatMessageList[index]);
            }
            return true;
        }

        void OnSendChatMessage(UIEventDispatcher sender)
        {
            string message = m_chatMessageInput.value;
            // The input is cleared before the empty check, so an Enter press with nothing typed
            // sends nothing.
            m_chatMessageInput.value = "";
            //回车错误的发两次消息。
            if (0 == message.Length)
            {
                return;
            }
            // Text that does not start with '@' goes to the server as a chat message, tagged with
            // the current channel cast to sbyte.
            if (message[0] != '@')
            {
                //通知服务器协议发送聊天消息
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CHAT_MESSAGE, (sbyte)m_chatChannelType, message);
            }
            else
            {
                // Everything after '@' is the command. An empty result from ProcessCommand means
                // nothing needs reporting, so a success line followed by the command is shown
                // instead.
                isLocaMessage = true;
                string command = message.Substring(1);
                string result = ProcessCommand(command);

                if (result.Length != 0)
                {
                    SendLocalMessage(result);
                }
                else
                {
                    SendLocalMessage("[00ff00]命令执行成功！[-]\r\n" + message.Substring(1));
                }
            }
        }

        public void OnKeyboardEnter()
        {
            // Enter uses the same send path. OnSendChatMessage never reads the null sender.
            OnSendChatMessage(null);
        }

        private void OnTableChange()
        {
            // Acts only for the tab that is being switched on. Tab 0 selects world and tab 1
            // selects guild; any other index leaves the channel unchanged and refreshes the view
            // with zero rows.
            if (UITabControl.current.value && m_tabControl != null)
            {
                List<ChatInfo> tempChatMessageList = new List<ChatInfo>();
                if (m_tabControl.selectIndex == 0)
                {
                    m_chatChannelType = ChatChannelTypes.CHANNEL_WORLD;
                    channelLabel.text = "【世界】";
                    RefreshChatMessage(ChatChannelTypes.CHANNEL_WORLD);
                    tempChatMessageList.AddRange(word_ChatMessageList);
                }
                else if (m_tabControl.selectIndex == 1)
                {
                    m_chatChannelType = ChatChannelTypes.CHANNEL_FACTION;
                    channelLabel.text = "【公会】";
                    RefreshChatMessage(ChatChannelTypes.CHANNEL_FACTION);
                    tempChatMessageList.AddRange(guild_ChatMessageList);
                }
                if (m_listView.BeginIndex == -1)
                {
                    m_listView.Refresh(0, tempChatMessageList.Count);
                }
                else
                {
                    // With more than one page of messages the view jumps to the newest page; for
                    // example, 20 messages give Refresh(14, 20). Otherwise the view keeps its
                    // current start.
                    if (tempChatMessageList.Count > onePageChatMessageCount)
                    {
                        m_listView.Refresh(tempChatMessageList.Count - onePageChatMessageCount, tempChatMessageList.Count);
                    }
                    else
                    {
                        m_listView.Refresh(m_listView.BeginIndex, tempChatMessageList.Count);
                    }
                }

            }
        }

        /// <summary>
        /// Tab switch guard. It returns false for tab 1 and shows a fly tip, and it returns true
        /// for every other index.
        /// </summary>
        private bool onSwitchGuard(UITabItem item, int index)
        {
            //临时屏蔽公会聊天
            if (index == 1)
            {
                FlyTipsWindow.PushFlyTips(Localization.Get("Chat_UnopenFaction"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handles one incoming message. It appends the message to its channel's capped list,
        /// redraws only if that channel is the one shown, and adds the message to the review list
        /// unless it is a local command result. A channel type that is neither world nor guild
        /// stores nothing.
        /// </summary>
        public void RefreshChatMessage(ChatInfo chatmessage)
        {
            List<ChatInfo> tempChatMessageList = new List<ChatInfo>();
            if (chatmessage.channel_type_ == (sbyte)ChatChannelTypes.CHANNEL_WORLD)
            {
                if (word_ChatMessageList.Count < maxChatMessageCount)
                {
                    word_ChatMessageList.Add(chatmessage);
                }
                else
                {
                    word_ChatMessageList.RemoveAt(0);
                    word_ChatMessageList.Add(chatmessage);
                }
                tempChatMessageList.AddRange(word_ChatMessageList);
            }
            else if (chatmessage.channel_type_ == (sbyte)ChatChannelTypes.CHANNEL_FACTION)
            {
                if (guild_ChatMessageList.Count < maxChatMessageCount)
                {
                    guild_ChatMessageList.Add(chatmessage);
                }
                else
                {
                    guild_ChatMessageList.RemoveAt(0);
                    guild_ChatMessageList.Add(chatmessage);
                }
                tempChatMessageList.AddRange(guild_ChatMessageList);
            }

            // Messages for the hidden channel are stored but not drawn until OnTableChange redraws
            // that channel.
            if (chatmessage.channel_type_ == (sbyte)m_chatChannelType)
            {
                RefreshChatDataUI(tempChatMessageList);
            }
            //增加复盘消息
            if (isLocaMessage == false)
            {
                AddReviewChatMessage(chatmessage);
            }
            // Reset after every message so the flag covers only the one local line posted by
            // SendLocalMessage.
            isLocaMessage = false;

        }

        /// <summary>
        /// Redraws the list view from one channel's stored list without adding anything. The clear
        /// command uses it to empty both views.
        /// </summary>
        public void RefreshChatMessage(ChatChannelTypes chattype)
        {
            if (chattype == ChatChannelTypes.CHANNEL_WORLD)
            {
                RefreshChatDataUI(word_ChatMessageList);

            }
            else if (chattype == ChatChannelTypes.CHANNEL_FACTION)
            {
                RefreshChatDataUI(guild_ChatMessageList);

            }

        }

        /// <summary>
        /// Static store that works without a window, using the same per-channel cap as
        /// RefreshChatMessage. It adds every message to the review list, even messages of other
        /// channel types, and it never calls ReviewChatMessageHander or redraws.
        /// </summary>
        public static void AddChatInfo(ChatInfo chatmessage)
        {
            if (chatmessage.channel_type_ == (sbyte)ChatChannelTypes.CHANNEL_WORLD)
            {
                if (word_ChatMessageList.Count < maxChatMessageCount)
                {
                    word_ChatMessageList.Add(chatmessage);
                }
                else
                {
                    word_ChatMessageList.RemoveAt(0);
                    word_ChatMessageList.Add(chatmessage);
                }
            }
            else if (chatmessage.channel_type_ == (sbyte)ChatChannelTypes.CHANNEL_FACTION)
            {
                if (guild_ChatMessageList.Count < maxChatMessageCount)
                {
                    guild_ChatMessageList.Add(chatmessage);
                }
                else
                {
                    guild_ChatMessageList.RemoveAt(0);
                    guild_ChatMessageList.Add(chatmessage);
                }
            }
            //增加复盘消息
            if (review_ChatMessageList.Count >= maxReviewChatMessageCount)
            {
                review_ChatMessageList.RemoveAt(0);
            }
            review_ChatMessageList.Add(chatmessage);
        }

        /// <summary>
        /// Runs one '@' command and returns text to show, or an empty string when nothing needs
        /// reporting. The first parsed record is the lower-cased command name and the second is its
        /// argument. For example, 'gold(100)' gives the name 'gold' and the argument '100', which
        /// is raised as a GM_ORDER with 'GiveGold(100)'.
        /// </summary>
        private string ProcessCommand(string command)
        {
            string[] records = ParseCommandToMethod(command);

            // Text without both '(' and ')' parses to no records, so it is reported as badly
            // formatted.
            if (records.Length < 2)
            {
                return "[ff0000]命令格式不正确！[-]\r\n" + command;
            }
            string name = records[0].ToLower();
            string str = records[1];

            switch (name)
            {
                case "wireframe":
                    {
                        // The first use adds the WireFrame component to the scene camera. Later
                        // uses toggle its enabled flag.
                        WireFrame wireFrame = CoreSystem.App.AppInstance.sceneCamera.GetComponent<WireFrame>();
                        if (wireFrame == null)
                        {
                            wireFrame = CoreSystem.App.AppInstance.sceneCamera.gameObject.AddComponent<WireFrame>() as WireFrame;
                        }
                        else
                        {
                            wireFrame.enabled = !wireFrame.enabled;
                        }
                        break;
                    }
                case "clear":
                    {
                        // Clears all three static lists, redraws both channels and passes the
                        // now-empty review list to its listener.
                        word_ChatMessageList.Clear();
                        guild_ChatMessageList.Clear();
                        review_ChatMessageList.Clear();
                        RefreshChatMessage(ChatChannelTypes.CHANNEL_WORLD);
                        RefreshChatMessage(ChatChannelTypes.CHANNEL_FACTION);
                        if (ReviewChatMessageHander != null)
                        {
                            ReviewChatMessageHander(review_ChatMessageList);
                        }
                    }
                    break;
                case "unloadui":
                    {
                        // Shuts down the topmost, message box, popup and window groups, in that
                        // order.
                        UIManager.ShutdownGroup(UIWindowGroup.Topmost);
                        UIManager.ShutdownGroup(UIWindowGroup.MsgBox);
                        UIManager.ShutdownGroup(UIWindowGroup.Popup);
                        UIManager.ShutdownGroup(UIWindowGroup.Window);
                    }
                    break;
                case "camera":
                    {
                        // Camera switching is skipped on mobile. The argument is split on commas,
                        // and 'fps' as the first part selects a first-person camera.
                        if (!CoreUtility.IsMobile())
                        {
                            string[] arrStr = str.Split(',');
                            if (arrStr.Length == 0)
                            {
                                return "[ff0000]命令格式不正确！[-] Camera(Type, option MoveSpeed, option RotationSpeed)\r\n" + command;
                            }
                            if (StringHelper.IEquals(arrStr[0], "fps"))
                            {
                                FirstPersonCamera fps = CameraSwitcher.Switch<FirstPersonCamera>();
                                if (fps == null)
                                {
                                    return "[00ff00]切换相机失败！找不到对应的相机类型！[-]\r\n" + command;
                                }

                                // One extra value sets both moveSpeed and slidSpeed, and two
                                // values set them separately, as in 'fps,5,2'. An unparsable value
                                // sets its field to 0, because TryParse writes 0 on failure.
                                if (arrStr.Length == 2)
                                {
                                    float.TryParse(arrStr[1], out fps.moveSpeed);
                                    float.TryParse(arrStr[1], out fps.slidSpeed);
                                }
                                else if (arrStr.Length == 3)
                                {
                                    float.TryParse(arrStr[1], out fps.moveSpeed);
                                    float.TryParse(arrStr[2], out fps.slidSpeed);
                                }
                            }
                            else if (StringHelper.IEquals(str, "tps"))
                            {
                                // Switches to a third-person camera when the whole argument is
                                // 'tps'.
                                ThirdPersonCamera tps = CameraSwitcher.Switch<ThirdPersonCamera>();
                                if (tps == null)
                                {
                                    return "[00ff00]切换相机失败！找不到对应的相机类型！[-]\r\n" + command;
                                }
                            }

                        }
                    }
                    break;
                case "gold":
                    {
                        // gold, silver and item wrap the argument in a GM call name, while gm
                        // passes the argument through unchanged.
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, new string[] { "GMOrderEvent", "GiveGold(" + str + ")" });
                    }
                    break;
                case "silver":
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, new string[] { "GMOrderEvent", "GiveSilver(" + str + ")" });
                    }
                    break;
                case "item":
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, new string[] { "GMOrderEvent", "GiveItem(" + str + ")" });
                    }
                    break;
                case "gm":
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, new string[] { "GMOrderEvent", str });
                    }
                    break;
                // Any other name sends the whole command, split on spaces, as the GM order
                // arguments, and reports that it was sent. For example, 'foo(1) 2' becomes
                // ['foo(1)', '2'].
                default:
                    {
                        string[] arrStr = command.Split(' ');
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, arrStr);
                        return "[00ff00]命令发送至服务器！[-]\r\n" + command;
                    }

            }
            // Reached after a handled command, including a camera command skipped on mobile, so
            // the caller shows its generic success line.
            return string.Empty;
        }

        /// <summary>
        /// Splits 'name(params)' into records: the text before '(', then the trimmed text between
        /// '(' and the last ')', then that text split on commas. For example, 'item(5, 2)' gives
        /// ['item', '5, 2', '5', ' 2'].
        /// </summary>
        private string[] ParseCommandToMethod(string command)
        {
            List<string> commandRecord = new List<string>();

            int begin = command.IndexOf('(');
            int end = command.LastIndexOf(')');
            if (begin < 0 || end < 0)
            {
                return commandRecord.ToArray();
            }
            int tag = command.IndexOf(' ');

            // When a space comes before '(', the first two records are the word before the space
            // and everything after it, which is what ProcessCommand reads. For example, 'gm
            // AddExp(5)' gives 'gm' and 'AddExp(5)'.
            if ((tag > 0) && (tag < begin))
            {
                string name = command.Substring(0, tag);
                commandRecord.Add(name);
                command = command.Substring(tag + 1);
                commandRecord.Add(command);
                begin -= name.Length;
                end -= name.Length;
            }

            string methodStr = command.Substring(0, begin);
            commandRecord.Add(methodStr);

            string paramStr = command.Substring(begin + 1, end - begin - 1);
            paramStr = paramStr.Trim();
            commandRecord.Add(paramStr);
            commandRecord.AddRange(paramStr.Split(','));

            return commandRecord.ToArray();
        }


        /// <summary>
        /// Resizes the list view to the list's count while keeping its start row, treating a
        /// BeginIndex of -1 as 0. It then rebinds one page of rows starting at BeginIndex.
        /// </summary>
        private void RefreshChatDataUI(List<ChatInfo> chatmessageList)
        {
            if (m_listView.BeginIndex == -1)
            {
                m_listView.Refresh(0, chatmessageList.Count);

            }
            else
            {
                m_listView.Refresh(m_listView.BeginIndex, chatmessageList.Count);
            }

            if (chatmessageList.Count > 0)
            {
                int temp = 0;

                // The loop stops at the end of the list or one page past BeginIndex; for example,
                // 10 messages starting at row 4 bind rows 4 to 9.
                if (chatmessageList.Count - m_listView.BeginIndex < onePageChatMessageCount)
                {
                    temp = chatmessageList.Count;
                }
                else
                {
                    temp = m_listView.BeginIndex + onePageChatMessageCount;
                }
                for (int i = m_listView.BeginIndex; i < temp; i++)
                {
                    // When exactly one message lies beyond the page, the rows shift by one to
                    // include the newest. For example, 11 messages starting at row 4 bind rows 5
                    // to 10.
                    if (m_listView.BeginIndex + onePageChatMessageCount + 1 == chatmessageList.Count)
                    {
                        ChatTemplate template = m_listView.GetItem(i + 1, true).GetComponent<ChatTemplate>();
                        template.SetChatTemplate(chatmessageList[i + 1]);

                    }
                    else
                    {
                        ChatTemplate template = m_listView.GetItem(i, true).GetComponent<ChatTemplate>();
                        template.SetChatTemplate(chatmessageList[i]);

                    }
                }

            }
        }

        /// <summary>
        /// Sizes the list view from the world list only, whatever channel is selected.
        /// </summary>
        private void InitChatMessage()
        {
            if (m_listView.BeginIndex == -1)
            {
                m_listView.Refresh(0, word_ChatMessageList.Count);

            }
            else
            {
                m_listView.Refresh(m_listView.BeginIndex, word_ChatMessageList.Count);
            }
        }



        /// <summary>
        /// Keeps the review list at three entries by dropping the oldest before adding. It then
        /// hands the whole list to the review listener if one is set.
        /// </summary>
        private void AddReviewChatMessage(ChatInfo chat)
        {
            if (review_ChatMessageList.Count >= maxReviewChatMessageCount)
            {
                review_ChatMessageList.RemoveAt(0);
            }
            review_ChatMessageList.Add(chat);
            if (ReviewChatMessageHander != null)
            {
                ReviewChatMessageHander(review_ChatMessageList);
            }
        }

        private void SendLocalMessage(string message)
        {
            ChatInfo chat = new ChatInfo();
            chat.msg_content_ = message;
            // The channel is taken from the tab index, so the line joins a list only when that
            // index equals the world or guild channel value.
            chat.channel_type_ = (sbyte)m_tabControl.selectIndex;
            // Local lines carry the local player's name and level, just as server messages do.
            chat.sender_level_ = DataProvider.LocalFullPlayerData.level_;
            chat.sender_name_ = DataProvider.LocalFullPlayerData.name_;
            // send_time_ is whole seconds since the Unix epoch in UTC, the value ChatTemplate
            // turns into a clock time.
            TimeSpan sinceEpoch = DateTime.UtcNow - new DateTime(1970, 1, 1);
            chat.send_time_ = (long)sinceEpoch.TotalSeconds;
            RefreshChatMessage(chat);
        }

        #endregion
    }
}
