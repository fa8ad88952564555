// Stand-in for the game server's hegemony calls, written for this project; not the server's code.
namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>
        /// The hegemony calls: each is answered by its reply with the result code OK; the
        /// hegemony data itself is the kept player's (FullPlayerInfo.hegemony_data_, sent at
        /// login). The stand-in plays no match: it finds no opponent, so no scene follows.
        /// </summary>
        private void RegisterHegemonyHandlers()
        {
            rpcHandlers["UpdateHegemonyData"] = (link, session, parameters) => SendRpc(link, "UpdateHegemonyDataRsp");
            rpcHandlers["HegemonyMatchPlayer"] = (link, session, parameters) => SendRpc(link, "HegemonyMatchPlayerRsp", (short)RESULT_OK);
            rpcHandlers["ComfirmHegemonyMatch"] = (link, session, parameters) => SendRpc(link, "ComfirmHegemonyMatchRsp", (short)RESULT_OK);
            rpcHandlers["CancelHegemonyMatch"] = (link, session, parameters) => SendRpc(link, "CancelHegemonyMatchRsp", (short)RESULT_OK);
            rpcHandlers["HegemonyGainResource"] = (link, session, parameters) => SendRpc(link, "HegemonyGainResourceRsp", (short)RESULT_OK);
            rpcHandlers["HegemonyBuildLevelUp"] = (link, session, parameters) => SendRpc(link, "HegemonyBuildLevelUpRsp", (short)RESULT_OK);
            rpcHandlers["SetDefendServant"] = (link, session, parameters) => SendRpc(link, "SetDefendServantRsp", (short)RESULT_OK);
        }
    }
}
