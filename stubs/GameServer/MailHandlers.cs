// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The mailbox's calls by name, on the mails the account's kept role holds (email_datas_).
using System;
using GameCommon.Net;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private void RegisterMailHandlers()
        {
            rpcHandlers["GetEmailAttachment"] = OnGetEmailAttachment;
        }

        /// <summary>
        /// An attachment claimed (mail id): marks the kept mail read and its attachment got and
        /// answers GetAttachmentRsp (result code, mail id, send type 0); a mail without one, or
        /// one already got, is answered eEN_EmailGot.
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
            mail.be_read_ = 1;
            mail.get_attachment_ = 1;
            SendRpc(link, "GetAttachmentRsp", (short)ErrorNoDefs.eEN_NoError, emailID, (sbyte)0);
        }
    }
}
