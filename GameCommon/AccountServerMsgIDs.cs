//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum AccountServerMsgIDs
{
    PLATFORM_PAY_BACK						= 0,
    ORDER_DATA_SAVE_DB                      = 1,
    ORDER_RAWDATA_SAVE_DB                   = 2,
    SDK_REQUEST_LOG                         = 3,
    PLATFORM_UPDATE_ACCOUNT_FLAG_REQ        = 4,
    PLATFORM_UPDATE_ACCOUNT_FLAG_RSP        = 5,
    REQUEST_PAY_ORDER_REQ                   = 6,
    REQUEST_PAY_ORDER_RSP                   = 7,
    REQUEST_PAY_ORDER_DB_REQ                = 8,
    REQUEST_PAY_ORDER_DB_RSP                = 9,
    SDK_PAY_ORDER_BACK_DB_REQ               = 10,
    SDK_PAY_ORDER_BACK_DB_RSP               = 11,
    REQ_SERVER_LIST_DB_REQ                  = 12,
    REQ_SERVER_LIST_DB_RSP                  = 13,
    REQ_LOGIN_CHECK_REQ                     = 14,
    REQ_REGISTER_CDKEY_REQ                  = 15,
    REQ_LOGIN_CHECK_RSP                     = 16,
    CHECK_CDKEY_REQ                         = 17,
    CHECK_CDKEY_RSP                         = 18,
}
