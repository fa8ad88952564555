// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The mailbox's calls by name, on the mails the account's kept role holds (email_datas_) and
// their texts and attachments (the account's email_bodies).
using System;
using GameCommon.Net;
using GameData.NetMsgDef;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private void RegisterMailHandlers()
        {
            rpcHandlers["GetEmailBody"] = OnGetEmailBody;
            rpcHandlers["GetEmailAttachment"] = OnGetEmailAttachment;
            rpcHandlers["DeleteReadedEmail"] = OnDeleteReadedEmail;
        }

        /// <summary>The text and attachments of a mail of the session's account; an empty body for a mail it has none of.</summary>
        private static GetEmailInfoBodyDataRsp MailBody(Session session, int emailID)
        {
            GetEmailInfoBodyDataRsp body;
            if (!session.account.mailBodies.TryGetValue(emailID, out body))
            {
                body = new GetEmailInfoBodyDataRsp();
                body.email_id_ = emailID;
            }
            return body;
        }

        /// <summary>A mail's body asked for (mail id): the kept mail is read; MsgMiscSendEmailBodyGC carries its text and attachments.</summary>
        private void OnGetEmailBody(Link link, Session session, object[] parameters)
        {
            int emailID = Convert.ToInt32(parameters[0]);
            EmailInfo mail = session.player.email_datas_.Find(e => e.email_id_ == emailID);
            if (mail != null)
            {
                mail.be_read_ = 1;
            }
            MsgMiscSendEmailBodyGC msg = new MsgMiscSendEmailBodyGC();
            msg.body_ = MailBody(session, emailID);
            link.Send(msg);
        }

        /// <summary>
        /// An attachment claimed (mail id): its items go into the kept bag, the kept mail is
        /// marked read and its attachment got, and GetAttachmentRsp (result code, mail id, send
        /// type 0) answers; a mail without one, or one already got, is answered eEN_EmailGot.
        /// </summary>
        private void OnGetEmailAttachment(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            int emailID = Convert.ToInt32(parameters[0]);
            EmailInfo mail = session.player.email_datas_.Find(e => e.email_id_ == emailID);
            if (mail == null || mail.contain_attachment_ == 0 || mail.get_attachment_ != 0)
            {
                SendRpc(link, "GetAttachmentRsp", (short)ErrorNoDefs.eEN_EmailGot, emailID, (sbyte)0);
                return;
            }
            foreach (EmailAttachmentItem item in MailBody(session, emailID).attachment_data_.attachment_list_)
            {
                AddToBag(session.player, item.class_id_, item.count_);
            }
            mail.be_read_ = 1;
            mail.get_attachment_ = 1;
            SendRpc(link, "GetAttachmentRsp", (short)ErrorNoDefs.eEN_NoError, emailID, (sbyte)0);
        }

        /// <summary>
        /// The read mails cleared (1 confirmed, 2 cancelled): the read ones whose attachments are
        /// got or that have none leave the kept role, whose mails are sent again
        /// (MsgMiscReceiveEmailListGC).
        /// </summary>
        private void OnDeleteReadedEmail(Link link, Session session, object[] parameters)
        {
            if (Convert.ToSByte(parameters[0]) != 1)
            {
                return;
            }
            int deleted = session.player.email_datas_.RemoveAll(e => e.be_read_ != 0 && (e.contain_attachment_ == 0 || e.get_attachment_ != 0));
            Log(deleted + " read mail(s) deleted");
            SendMails(link, session.player);
        }

        /// <summary>Sends the kept role's mails (MsgMiscReceiveEmailListGC).</summary>
        private static void SendMails(Link link, FullPlayerInfo player)
        {
            MsgMiscReceiveEmailListGC msg = new MsgMiscReceiveEmailListGC();
            msg.body_.email_datas_.AddRange(player.email_datas_);
            link.Send(msg);
        }
    }
}
