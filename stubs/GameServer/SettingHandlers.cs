// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The settings window's calls by name: the notices it holds (the game's notice table, NoticeConfig
// of data/DataConfig.json beside the accounts file's folder) and the CD key exchange, which
// refuses every code: no code is made or accepted.
using GameData.NetMsgDef;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The notices the server holds, by id.</summary>
        private readonly NoticeConfig noticeCfg = new NoticeConfig();

        private void RegisterSettingHandlers()
        {
            LoadTable(noticeCfg, "DataConfig/NoticeConfig");
            rpcHandlers["SendNoticeDataRequest"] = OnNoticeDataRequest;
            rpcHandlers["SendCDKeyExchange"] = (link, session, parameters) => SendRpc(link, "CDKeyExchangeRsp", (short)ErrorNoDefs.eEN_CDKeyIllegly);
        }

        /// <summary>The notices asked for: all those held, in MsgMiscNoticeDataGC; the client picks the ones shown today.</summary>
        private void OnNoticeDataRequest(Link link, Session session, object[] parameters)
        {
            MsgMiscNoticeDataGC msg = new MsgMiscNoticeDataGC();
            msg.body_.notice_map_ = noticeCfg.notice_map_;
            link.Send(msg);
            Log(noticeCfg.notice_map_.Count + " notice(s) sent");
        }
    }
}
