namespace GameCommon.Net
{
    /// <summary>
    /// What the owner of a link hears from NetManager. Every call comes from NetManager.Update,
    /// on the thread that calls it.
    /// </summary>
    public interface IServerListenner
    {
        /// <summary>
        /// The connect ended: isOk true once the server has given the link its session key, false
        /// when the connect failed (the link is then destroyed).
        /// </summary>
        void OnConnected(ulong linkID, bool isOk);

        /// <summary>
        /// A connected link dropped (closed by the server, the network or ForceDisconnect). The
        /// link stays known, not connected, until it is disconnected; its session may be reused.
        /// </summary>
        void OnDisconnected(ulong linkID);

        /// <summary>
        /// The server took the link into the session whose key was otherSessionKey.
        /// </summary>
        void OnReuseSessionSuccess(ulong linkID, ulong otherSessionKey);

        /// <summary>
        /// The server no longer knows the session otherSessionKey; the link keeps the new session
        /// it was given when it connected.
        /// </summary>
        void OnReuseSessionFailed(ulong linkID, ulong otherSessionKey);

        /// <summary>
        /// The link is gone for good: disconnected by its owner, or its connect failed.
        /// </summary>
        void OnDestory(ulong linkID);

        /// <summary>
        /// A message is about to be sent on the link.
        /// </summary>
        void OnSendRequest(NetServer thisServer);
    }
}
