/*
 * Renders one row of the email list. InitEmailItem writes an EmailInfo's read state, subject,
 * receive time and attachment marker, and SelectedItem toggles the highlight that EmailManager
 * sets for its selected index.
 */
using UnityEngine;
using CoreSystem.Basis;
using System;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Events;
using GameCommon;
using GameCommon.Time;

namespace UserInterface.Windows.Common
{
    public class EmailTemplate : UIListViewItem 
    {
        [SerializeField]
        UILabel readTag = null;
        [SerializeField]
        UILabel emailTile = null;
        [SerializeField]
        UILabel emailTime = null;
        [SerializeField]
        UITexture selectedTag = null;
        [SerializeField]
        GameObject emailAttachmentIcon = null;

        public void SelectedItem(bool tag)
        {
            selectedTag.gameObject.SetActive(tag);
        }

        public void InitEmailItem(EmailInfo emailItem)
        {
            // be_read_ of 0 shows the localized unread text; any other value shows the read text.
            if (emailItem.be_read_ == 0)
            {
                readTag.text = Localization.Get("Email_UnRead");
            }
            else
            {
                readTag.text = Localization.Get("Email_Read"); 
            }
            emailTile.text = emailItem.subject_;
            GameTime time = new GameTime(emailItem.received_time_);
            // The receive time is shown as year-month-day followed by a 24-hour time, for example
            // 14:05:09.
            string showTime = time.baseDate.ToString("yyyy-MM-dd HH:mm:ss");
            emailTime.text = showTime;
            // The attachment icon shows only when contain_attachment_ is nonzero and
            // get_attachment_ is 0. Every other combination hides it.
            if (System.Convert.ToBoolean(emailItem.contain_attachment_))
            {
                if (emailItem.get_attachment_ == 0)
                {
                    emailAttachmentIcon.SetActive(true);
                }
                else
                {
                    emailAttachmentIcon.SetActive(false);
                }
            }
            else
            {
                emailAttachmentIcon.SetActive(false);
            }
        }
    }

}
