/*
 * Drives the email panel. RefreshData sorts the player's emails, lists them and requests the first
 * body; selecting a row requests that email's body. FillEmailBody then shows the subject, text and
 * attachments, and selecting an attachment opens a popup for its kind. Requests go out as UI
 * events carrying an email id, and answers arrive through two static delegates that InitEmail
 * subscribes and ShutdownEvent removes. selectEmailIndex decides which row is highlighted and
 * which email the body, collect button and collect request refer to.
 */
using UnityEngine;
using System.Collections.Generic;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Events;
using GameCommon;
using UserInterface.Assistant;

using GameObj;
using GameObj.Assistant;

using GameData.DataDefs;

namespace UserInterface.Windows.Common
{
    public class EmailManager : UIDataSource
    {

        public delegate void GetEmailBodyEvent(GetEmailInfoBodyDataRsp emailBody);
        /// <summary>
        /// Static, so every EmailManager shares one invocation list. Each InitEmail adds
        /// FillEmailBody once, and a second InitEmail without ShutdownEvent in between would make
        /// it run twice per call.
        /// </summary>
        public static GetEmailBodyEvent GetEmailBodyHander = null;
        public delegate void GetEmailAttachmentEvent();
        /// <summary>
        /// Shared the same way; invoking it runs RefreshAttachmentBtn on each subscribed manager.
        /// </summary>
        public static GetEmailAttachmentEvent getEmailAttachmentHander = null;
        [SerializeField]
        UIListView email_listView = null;
        [SerializeField]
        UIListView attachment_listView = null;
        [SerializeField]
        UILabel emailTex = null;
        [SerializeField]
        UILabel emailTexNoAttachment = null;
        [SerializeField]
        GameObject emailAttachmentObj = null;
        [SerializeField]
        GameObject emailBodyObj = null;
        [SerializeField]
        UILabel emailTile = null;
        [SerializeField]
        GameObject noEmail = null;
        [SerializeField]
        GameObject clearEmailBtn = null;
        [SerializeField]
        GameObject getAttachmentBtn = null;
        /// <summary>
        /// RefreshData points this at the player data's own email list rather than a copy.
        /// </summary>
        List<EmailInfo> emailInfo = new List<EmailInfo>();
        public int selectEmailIndex = 0;
        /// <summary>
        /// Rebuilt on every FillEmailBody and indexed by the attachment list view's row index.
        /// </summary>
        List<EmailAttachmentData> emailAttachmentDataList = new List<EmailAttachmentData>();

        [SerializeField]
        UIScrollView emailTexScrollView = null;
        [SerializeField]
        UIScrollView emailTexScrollView2 = null;
        [SerializeField]
        GameObject DragSprite1 = null;
        [SerializeField]
        GameObject DragSprite2 = null;


        //检查是否有未读邮件，并设置主界面的标记
        public static bool CheckTag()
        {
            // The loop stops at the first email whose be_read_ is 0, and the result is also
            // written to tagEmail. If anything throws, the error is logged and false is returned
            // unless an unread email was already found.
            bool res = false;
            try
            {
                List<EmailInfo> emails = DataProvider.LocalFullPlayerData.email_datas_;
                for (int i = 0; i < emails.Count; i++)
                {
                    if (emails[i].be_read_ == 0)
                    {
                        res = true;
                        break;
                    }
                }
                DataProvider.UsableDataMgr.tagEmail = res;
            }
            catch (System.Exception e)
            {
                CoreSystem.Assistant.DebugHelper.LogError("邮件检查标记出错" + e.Message);
            }

            return res;
        }

        public void InitEmail()
        {
            // Adds the two list binders, the two selection handlers and the two static response
            // handlers; ShutdownEvent removes the same six.
            email_listView.dataBinder += OnFillEmailData;
            email_listView.selectItemEvent += OnSelectEmailItem;
            GetEmailBodyHander += FillEmailBody;
            attachment_listView.dataBinder += OnFillEmaillAttachmentData;
            attachment_listView.selectItemEvent += OnSelectAttachmentItem;
            getEmailAttachmentHander += RefreshAttachmentBtn;
        }

        public void ShutdownEvent()
        {
            if (email_listView.dataBinder != null)
            {
                email_listView.dataBinder -= OnFillEmailData;
            }
            email_listView.selectItemEvent -= OnSelectEmailItem;
            if (GetEmailBodyHander != null)
            {
                GetEmailBodyHander -= FillEmailBody;
            }
            if (attachment_listView.dataBinder != null)
            {
                attachment_listView.dataBinder -= OnFillEmaillAttachmentData;
            }
            attachment_listView.selectItemEvent -= OnSelectAttachmentItem;
            if (getEmailAttachmentHander != null)
            {
                getEmailAttachmentHander -= RefreshAttachmentBtn;
            }        
        }

        void RefreshAttachmentBtn()
        {
            // Hides the collect button and redraws the email rows from the current BeginIndex so
            // their markers are rebuilt from emailInfo.
            getAttachmentBtn.SetActive(false);
            email_listView.Refresh(email_listView.BeginIndex, emailInfo.Count);
        }

        private void OnClearReadEmail(UIEventDispatcher sender)
        {
            MsgBoxInfo info = new MsgBoxInfo();
            info.message = "MsgBox_Message_Clear_Email";
            info.type = MsgBoxInfo.ButtonType.OkCancel;
            // Both handlers are added to MsgBoxWindow's events on every call. OK raises
            // CLEAR_READEMAIL with 1 and Cancel with 2, so the listener tells the answers apart by
            // that value.
            MsgBoxWindow.OnOkEvent += delegate(MsgBoxObject itemObject, object itemData)
            {
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.CLEAR_READEMAIL, (sbyte)1);
            };
            MsgBoxWindow.OnCancelEvent += delegate(MsgBoxObject itemObject, object itemData)
            {
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.CLEAR_READEMAIL, (sbyte)2);
            };
            MsgBoxWindow.Show("HOkCanel", "Warning", info);
        }

        private void OnGetEmailAttachment(UIEventDispatcher sender)
        {
            // Asks for the attachments of the email at selectEmailIndex, identified by its
            // email_id_.
            UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.GET_EMAILATTACHMENT, emailInfo[selectEmailIndex].email_id_);
        }

        private bool OnFillEmailData(UIListView sender, GameObject go, int index)
        {
            EmailTemplate item = go.GetComponent<EmailTemplate>();
            // Only the row at selectEmailIndex is highlighted and every redraw unhighlights the
            // others, so refreshing the list is how the highlight moves.
            if (selectEmailIndex == index)
                item.SelectedItem(true);
            else
                item.SelectedItem(false);
            item.InitEmailItem(emailInfo[index]);
            return true;
        }

        private void OnSelectEmailItem(GameObject obj, int index)
        {
            // Reselecting the current row does nothing. Otherwise both text scroll views return to
            // the top, the highlight moves, the new email's body is requested and a waiting
            // indicator is shown on JianghuWindow.
            if (selectEmailIndex != index)
            {
                emailTexScrollView.ResetPosition();
                emailTexScrollView2.ResetPosition();
                selectEmailIndex = index;
                email_listView.Refresh(email_listView.BeginIndex, emailInfo.Count);
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.GET_EMAILBODY, (emailInfo[selectEmailIndex].email_id_));
                UIHelper.WaitConnecting(UIManager.Window<JianghuWindow>());
            }
        }

        private bool OnFillEmaillAttachmentData(UIListView sender, GameObject go, int index)
        {
            EmailAttachmentTemplate item = go.GetComponent<EmailAttachmentTemplate>();
            // Type and quality are narrowed to sbyte for ShowItemIcon, while class id and count
            // pass unchanged.
            item.ShowItemIcon((sbyte)emailAttachmentDataList[index].item_type_, emailAttachmentDataList[index].class_id_, (sbyte)emailAttachmentDataList[index].qulity_, emailAttachmentDataList[index].count_);
            return true;
        }

        private void FillEmailBody(GetEmailInfoBodyDataRsp emailBody)
        {
            try
            {
                // The unread tag and the email rows are recomputed first, so read markers reflect
                // the player data as it stands when the body arrives.
                CheckTag();
                email_listView.Refresh(email_listView.BeginIndex, emailInfo.Count);
                CoreSystem.Assistant.DebugHelper.Log("邮件条数：" + emailInfo.Count);
                emailAttachmentDataList.Clear();
                emailBodyObj.SetActive(true);
                // contain_attachment_ converts to true for any nonzero value. With an attachment
                // the text goes to emailTex, otherwise to emailTexNoAttachment, and each label has
                // its own drag sprite.
                bool isState = System.Convert.ToBoolean(emailInfo[selectEmailIndex].contain_attachment_);
                emailTex.gameObject.SetActive(isState);
                DragSprite1.SetActive(isState);

                emailTexNoAttachment.gameObject.SetActive(!isState);
                DragSprite2.SetActive(!isState);

                emailAttachmentObj.SetActive(System.Convert.ToBoolean(emailInfo[selectEmailIndex].contain_attachment_));
                // The collect button shows only while get_attachment_ is 0.
                getAttachmentBtn.SetActive(!System.Convert.ToBoolean(emailInfo[selectEmailIndex].get_attachment_));
                emailTile.text = emailInfo[selectEmailIndex].subject_;
                // Line breaks in the body text are written as the literal 'Enter' in single
                // quotes, and each becomes CRLF; for example, "Hi'Enter'Bye" shows on two lines.
                string nowText = emailBody.email_text_.Replace("'Enter'", "\r\n");
                if (isState)
                    emailTex.text = nowText;
                else
                    emailTexNoAttachment.text = nowText;
                EmailAttachment attachments = emailBody.attachment_data_;
                if (attachments.attachment_list_.Count != 0)
                {
                    for (int i = 0; i < attachments.attachment_list_.Count; i++)
                    {
                        EmailAttachmentData item = new EmailAttachmentData();
                        item.class_id_ = attachments.attachment_list_[i].class_id_;
                        // attr_ is kept as qulity_. OnSelectAttachmentItem later reads it as
                        // quality, or as the talent level for type 2.
                        item.qulity_ = attachments.attachment_list_[i].attr_;
                        item.item_type_ = attachments.attachment_list_[i].item_type_;
                        item.count_ = attachments.attachment_list_[i].count_;
                        emailAttachmentDataList.Add(item);
                    }
                }
                // Always refreshes from row 0 with the new count, so an email without attachments
                // leaves an empty attachment list.
                attachment_listView.Refresh(0, emailAttachmentDataList.Count);
            }
            catch (System.Exception e)
            {
                // Any exception is logged, and the steps already done stay applied.
                CoreSystem.Assistant.DebugHelper.LogError("填充邮件内容出错" + e.Message);
            }
        }

        private void OnSelectAttachmentItem(GameObject obj, int index)
        {
            EmailAttachmentData info = emailAttachmentDataList[index];
            // Types 0, 4 and 6 open an item popup with the stored count. Type 1 opens an equipment
            // popup and 3 a gift popup with the count fixed at 1. Type 2 opens a talent popup
            // using qulity_ as the level, and 5 a servant popup; other types open nothing.
            switch (info.item_type_)
            {
                case 0:
                case 4:
                case 6:
                    ItemDataBase itemData = ItemFactory.CreateItem(info.class_id_, info.count_, (sbyte)info.qulity_);
                    UIManager.Show<ItemPopUpWindow>(itemData, 2);
                    break;
                case 1:
                    ItemDataBase equipData = ItemFactory.CreateEquip(info.class_id_, (sbyte)info.qulity_);
                    UIManager.Show<EquipPopUpWindow>(equipData, 2);
                    break;
                case 3:
                    ItemDataBase giftData = ItemFactory.CreateItem(info.class_id_, 1, (sbyte)info.qulity_);
                    UIManager.Show<GiftPopUpWindow>(giftData, GiftPopUpWindow.BUTTON_CLOSE);
                    break;
                case 2:
                    short levl = (short)info.qulity_;
                    ItemDataBase talentData = GameObj.Configs.TalentCfgHelper.Instance.CreateTalentItemData(info.class_id_, levl);
                    UIManager.Show<TalentPopUpWindow>(new TalentPopUpWindowData(100, talentData, TalentPopUpWindowData.ITEM_POS_OTHER, TalentPopUpWindowData.BUTTON_TYPE_CLOSE, null));
                    break;
                case 5:
                    ServantItemData item = GameData.DataDefs.DefsHelper.ServantItemDataHelper.Create((short)info.class_id_);
                    UserInterface.Basis.UIManager.Show<ServantPopupWindow>(item, -1, -1);
                    break;
            }
        }

        public void RefreshData()
        {
            // Both text scroll views return to the top before the list is rebuilt.
            emailTexScrollView.ResetPosition();
            emailTexScrollView2.ResetPosition();

            CheckTag();
            emailAttachmentObj.SetActive(false);
            emailBodyObj.SetActive(false);
            // Reference assignment, so the sort below reorders the player data's email list in
            // place.
            emailInfo = DataProvider.LocalFullPlayerData.email_datas_;
            // Unread emails (be_read_ 0) sort before read ones, then newer received_time_ first,
            // then lower email_id_ first. For example, unread at time 200 comes before unread at
            // time 100, and both precede a read email at time 300.
            emailInfo.Sort((EmailInfo a, EmailInfo b) =>
                {
                int readCmp = a.be_read_.CompareTo(b.be_read_);
                int timeCmp = b.received_time_.CompareTo(a.received_time_);
                int idCmp = a.email_id_.CompareTo(b.email_id_);
                if (readCmp != 0)
                {
                    return readCmp;
                }
                else if (timeCmp != 0)
                {
                    return timeCmp;
                }
                else if (idCmp != 0)
                {
                    return idCmp;
                }
                return 0;
            });
            // Selection always restarts at the first row. When emails exist, that row's body is
            // requested at once, so the body panel hidden above reappears when FillEmailBody runs.
            selectEmailIndex = 0;
            if (emailInfo.Count == 0)
            {
                noEmail.SetActive(true);
                clearEmailBtn.SetActive(false);
            }
            else
            {
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.GET_EMAILBODY, (emailInfo[0].email_id_));
                noEmail.SetActive(false);
                clearEmailBtn.SetActive(true);
                UIHelper.WaitConnecting(UIManager.Window<JianghuWindow>());
            }

            // Runs in both branches; with no emails it draws an empty list.
            email_listView.Refresh(0, emailInfo.Count);
        }

    }

}
