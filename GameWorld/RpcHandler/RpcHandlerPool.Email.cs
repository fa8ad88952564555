/*
 * Handles the mail attachment claim reply. On success it marks the matching mail in the local
 * player's mail list as claimed and then calls the static EmailManager.getEmailAttachmentHander
 * callback. Known failures show tips.
 */
using System;
using GameObj.Configs;
using UserInterface.Windows;
using UserInterface.Basis;
using GameObj;
using UserInterface.Events;
using UserInterface.Data;
using UserInterface.Windows.Common;

//-----------------------------------------------------------------------------
namespace GameWorld.RpcHandler
{
    //-----------------------------------------------------------------------------
    internal partial class RpcHandlerPool
    {
        //-----------------------------------------------------------------------------
        /// <summary>
        /// 初始化rpc
        /// </summary>
        public static void InitEmailRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(GetAttachmentRsp)));
        }

        /// <summary>
        /// 领取邮件附件
        /// </summary>
        public static void GetAttachmentRsp(EventParams runParams, params object[] parameters)
        {
            // Three entries: return code, mail id and send type.
            if (parameters.Length < 3)
            {
                return;
            }

            Int16 retCode   = Convert.ToInt16(parameters[0]);
            Int32 emailId   = Convert.ToInt32(parameters[1]);
            sbyte sendType  = Convert.ToSByte(parameters[2]);
            switch(retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                // The whole success path depends on the callback being set: with no callback, the
                // mail is not marked locally either.
                if (EmailManager.getEmailAttachmentHander != null)
                {
                    // A linear search by email_id_ stops at the first match; if none matches, no
                    // mail changes but the callback still runs.
                    for (int i = 0; i < World.Instance.RealLocalPlayer.FullPlayerData.email_datas_.Count; i++)
                    {
                        if (World.Instance.RealLocalPlayer.FullPlayerData.email_datas_[i].email_id_ == emailId)
                        {
                            // Marking runs before the callback, so the callback sees the mail as
                            // claimed.
                            World.Instance.RealLocalPlayer.FullPlayerData.email_datas_[i].get_attachment_ = 1;
                            break;
                        }
                    }
                    EmailManager.getEmailAttachmentHander();
                }
                    break;
                case (short)ErrorNoDefs.eEN_EmailGot:
                    FlyTipsWindow.PushFlyTips("领取附件失败: 已经领取过附件");
                    break;
                // Any code other than success and already-claimed shows the read-error tip.
                default:
                    FlyTipsWindow.PushFlyTips("领取附件失败: 读取邮件出错");
                    break;
            }
        }
    }
        //-----------------------------------------------------------------------------
}
