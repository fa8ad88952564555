/// <summary>
/// Message identifiers for the data-service channel. They are numbered implicitly from zero in
/// declaration order, so each member's integer value depends on every member declared above it.
/// Many requests are followed directly by a matching _RSP member, which gives the reply the next
/// value up. Adding, removing or reordering a member renumbers every later one, so both ends of a
/// connection must use the same definition.
/// </summary>
public enum DataMsgIDs
{
    /// <summary>
    /// First member, so its value is zero.
    /// </summary>
    DATA_CONNECT_STATUS, //Game消息

    DATA_SAVE_PLAYER_DATA,
    DATA_SAVE_PLAYER_DATA_RSP,

    DATA_SAVE_ACCOUNT_PLAYERS_DATA,
    DATA_SAVE_ACCOUNT_PLAYERS_DATA_RSP,

    DATA_UPDATE_CONSIGNMENT_WORTH_DATA,
    DATA_DELETE_CONSIGNMENT_INFO_DATA,

    DATA_ADD_GMEMAIL_INFO_DATA,

    DATA_GET_EMAIL_BODY_DATA,

    DATA_GET_EMAIL_ATTACHMENT_DATA,

    DATA_GET_EMAIL_LIST_DATA,

    DATA_DELETE_READED_EMAIL_DATA,

    DATA_SEND_TIMER_EMAIL_DATA,

    DATA_ADD_SYSEMAIL_DATA,

    /// <summary>
    /// The email responses are grouped here, after the email requests, rather than next to their
    /// requests. So an email request and its reply do not differ by one.
    /// </summary>
    DATA_ADD_GMEMAIL_DATA_RSP,

    DATA_GET_EMAIL_BODY_DATA_RSP,

    DATA_EMAIL_LIST_DATA_UPDATE,

    DATA_INFORM_RECEIVE_EMAIL,

    DATA_RECEIVE_COMMON_EMAIL_DATA,

    DATA_ADD_EMAIL_DATA_RSP,

    DATA_SEND_EMAIL_RESULT_RSP,

    DATA_ADD_OR_UPDATE_EMAIL,

    DATA_GET_EMAIL_ATTACHMENT_DATA_RSP,

    DATA_UPDATE_EMAIL_INFO,

    DATA_DELETE_READED_EMAIL_RSP,

    DATA_GET_TIMER_EMAIL_DATA_REQ,

    DATA_GET_TIMER_EMAIL_DATA_RSP,
    
    DATA_UPDATE_ACCUMULATED_POINT_DATA,

    DATA_GET_PERSONAL_LEVEL_RANK_INFO_LIST,
    DATA_GET_PERSONAL_LEVEL_RANK_INFO_LIST_RSP,

    DATA_SYNC_PERSONAL_LEVEL_RANK_INFO_LIST,

    DATA_GET_PERSONAL_WEALTH_RANK_INFO_LIST,
    DATA_GET_PERSONAL_WEALTH_RANK_INFO_LIST_RSP,

    DATA_GET_RAND_NAMES,
    DATA_GET_RAND_NAMES_RSP,
    DATA_REMOVE_RAND_NAME,
    DATA_SEND_RAND_NAMES_TO_WS,

    DATA_SYNC_PERSONAL_WEALTH_RANK_INFO_LIST,

    DATA_SAVE_MULTI_PLAYER_FULL_DATA,
    DATA_SAVE_MULTI_PLAYER_FULL_DATA_RSP,

    DATA_ACTIVE_PLAYER,

    DATA_ADD_RELATION_DATA, // 新增好友关系
    DATA_REMOVE_RELATION_DATA, // 移除好友关系

    DATA_RANK_GET_DB_REQ,                  // 排行榜获取
    DATA_RANK_GET_DB_RSP,

    DATA_RANK_FIGHT_SERVANT_PLAYERID_REQ,    // 随从排行榜获取玩家ID集合
    DATA_RANK_FIGHT_SERVANT_IDS_REQ,         // 随从排行榜获取玩家随从ID集合
    DATA_RANK_FIGHT_SERVANT_INFO_RSP,        // 玩家阵形信息

    DATA_INIT_DB_OFFLINE_PVP_CFG,          // 初始化排行榜PVP初始配置

    DATA_RANK_REWARD,                      // 排行榜领取奖励
    DATA_RANK_REWARD_RSP,

    DATA_RANK_REWARD_DB_REQ,               // 获得排行榜奖励
    DATA_RANK_REWARD_DB_RSP,

    DATA_RANK_UPDATE_DATA_REQ,             // 更新排行榜
    DATA_RANK_UPDATE_DATA_RSP,

    DATA_RANK_RESET_DATA_REQ,              // 更新排行榜时间
    DATA_RANK_RESET_DATA_RSP,

    DATA_RANK_REWARD_DATA_REQ,             // 重置排行榜领取状态(领取)
    DATA_RANK_REWARD_DATA_RSP,

    /// <summary>
    /// Last member, so its value equals the number of messages declared before it.
    /// </summary>
    DATA_END_WORK          // 数据消息结束
};
