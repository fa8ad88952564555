//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum AccountOpTypes
{
    CREATE = 0,
    REMOVE = 1,
    LOGIN = 2,
    LOGOUT = 3,
    BAN = 4,
    FREE = 5,
}
