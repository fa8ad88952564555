using System;

namespace CoreSystem.Basis
{
    /// <summary>
    /// SDK接口定义，各平台自己实现接口处理以下2个Handler，并设置进SDKMgr统一管理
    /// </summary>
    public interface ISDKProxy
    {
        /// <summary>
        /// PlatformInit
        /// </summary>
        /// <param name="callback"></param>
        bool Init(DefaultHandler callback);
        /// <summary>
        /// Real login
        /// </summary>
        void Login(Param1Handler<SDKLoginInfo> loginCallback);
        /// <summary>
        /// Real logout
        /// </summary>
        void Logout();
        /// <summary>
        /// 退出平台
        /// </summary>
        /// <param name="callback"></param>
        void Quit(DefaultHandler callback);
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="rate"></param>
        /// <param name="name"></param>
        /// <param name="pricce"></param>
        /// <param name="callback"></param>
        void Pay(string orderId, string name, int pricce, int rate, Param2Handler<int, string> callback);
        /// <summary>
        /// 设置其他平台的切换账号回调
        /// </summary>
        /// <param name="callback"></param>
        void SetLogoutCallback(Param1Handler<string> callback);
        /// <summary>
        /// 上报Server {PlatformID}_{GroupID}_{ServerID}_{ClusterID}_{ConfID}
        /// </summary>
        /// <param name="serverId"></param>
        void SetServerId(string serverId);
        /// <summary>
        /// 上传RoleInfo
        /// </summary>
        /// <param name="roleInfo"></param>
        void SetRoleInfo(SDKRoleInfo roleInfo);
        /// <summary>
        /// GetChannel
        /// </summary>
        /// <returns></returns>
        string GetChannel();
        /// <summary>
        /// Get package name
        /// </summary>
        /// <returns></returns>
        string GetPackage();
    }
    /// <summary>
    /// SDK登陆信息
    /// </summary>
    public struct SDKLoginInfo
    {
        /// <summary>
        /// retCode and retMsg carry the platform's login result; the other fields are only
        /// meaningful when the platform reports success.
        /// </summary>
        public int retCode;
        public string retMsg;
        public bool isNewUser;
        public string userid;
        public string username;
        public string klsso;
        public string klperson;
        public string ipv4;
        public string channel;
        public string productId;
    }
    /// <summary>
    /// 客户端记录的角色信息/区服信息
    /// </summary>
    public struct SDKRoleInfo
    {
        /// <summary>
        /// step tells the platform which role event this report belongs to; the values are defined
        /// by each platform proxy.
        /// </summary>
        public int step;
        public string id;
        public string name;
        public int level;
        public int zoneId;
        public string zoneName;
        /// <summary>
        /// vipLevel is a string while level and money are ints, so platforms that need a number
        /// must parse it.
        /// </summary>
        public string vipLevel;
        public int money;
        public string gang;
    }
}
