using System;
using System.Collections.Generic;

namespace GameCommon.Net
{
    /// <summary>
    /// Opens and keeps the links to the game server and hands what they receive to the message
    /// handlers. The links read on threads of their own; every connect, frame and drop waits in
    /// a queue until Update, which the game's frame calls each frame, delivers it on the
    /// caller's thread, in the order it came, and sends the keep-alives due.
    /// </summary>
    public class NetManager
    {
        internal enum EventKind
        {
            ConnectFailed,
            Frame,
            Disconnected,
            Destroyed
        }

        private struct NetEvent
        {
            public NetServer link;
            public EventKind kind;
            public byte[] frame;
        }

        public static NetManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NetManager();
                }
                return instance;
            }
        }
        private static NetManager instance;

        private readonly Dictionary<ulong, NetServer> links = new Dictionary<ulong, NetServer>();
        private readonly Dictionary<int, NetServer.OnMessageHandler> handlers = new Dictionary<int, NetServer.OnMessageHandler>();
        private readonly Queue<NetEvent> events = new Queue<NetEvent>();
        private ulong lastLinkID = 0;

        public NetManager()
        {
        }

        /// <summary>
        /// Starts a link to ip:port and answers it at once; the listener hears OnConnected when the
        /// server has given it a session, or OnConnected false when the connect fails. reusable:
        /// the link may take over an earlier session (NetServer.Reuse); keepAlive: it sends
        /// keep-alives while NetServer.NeedKeepAlive. Null when the link can't even be started.
        /// </summary>
        public NetServer ConnectEx(string ip, ushort port, IServerListenner listener, bool reusable, bool keepAlive)
        {
            if (string.IsNullOrEmpty(ip) || listener == null)
            {
                return null;
            }
            NetServer link = new NetServer(this, ++lastLinkID, listener, reusable, keepAlive);
            links.Add(link.LinkID, link);
            try
            {
                link.Start(ip, port);
            }
            catch (Exception)
            {
                links.Remove(link.LinkID);
                return null;
            }
            return link;
        }

        /// <summary>
        /// Ends the link on purpose (NetServer.Disconnect); nothing when it is not known.
        /// </summary>
        public void Disconnect(ulong linkID)
        {
            NetServer link;
            if (links.TryGetValue(linkID, out link))
            {
                Destroy(link);
            }
        }

        /// <summary>
        /// Sets the handler of the messages with this opcode, in place of any earlier one.
        /// </summary>
        public void RegMsgHandler(int opCode, NetServer.OnMessageHandler handler)
        {
            handlers[opCode] = handler;
        }

        /// <summary>
        /// Delivers what the links received since the last call, then sends the keep-alives due.
        /// </summary>
        public void Update()
        {
            int count;
            lock (events)
            {
                count = events.Count;
            }
            for (int i = 0; i < count; ++i)
            {
                NetEvent e;
                lock (events)
                {
                    e = events.Dequeue();
                }
                Deliver(e);
            }
            List<NetServer> live = new List<NetServer>(links.Values);
            for (int i = 0; i < live.Count; ++i)
            {
                live[i].KeepAliveTick();
            }
        }

        internal void Post(NetServer link, EventKind kind, byte[] frame)
        {
            NetEvent e = new NetEvent();
            e.link = link;
            e.kind = kind;
            e.frame = frame;
            lock (events)
            {
                events.Enqueue(e);
            }
        }

        internal void Destroy(NetServer link)
        {
            if (link.Destroyed)
            {
                return;
            }
            link.Destroyed = true;
            links.Remove(link.LinkID);
            link.Close();
            Post(link, EventKind.Destroyed, null);
        }

        private void Deliver(NetEvent e)
        {
            NetServer link = e.link;
            if (e.kind == EventKind.Destroyed)
            {
                link.Listener.OnDestory(link.LinkID);
                return;
            }
            if (link.Destroyed)
            {
                return;
            }
            switch (e.kind)
            {
                case EventKind.ConnectFailed:
                    link.Listener.OnConnected(link.LinkID, false);
                    Destroy(link);
                    break;
                case EventKind.Frame:
                    NetServer.OnMessageHandler handler;
                    handlers.TryGetValue(NetFrame.OpCode(e.frame), out handler);
                    link.HandleFrame(e.frame, handler);
                    break;
                case EventKind.Disconnected:
                    link.Listener.OnDisconnected(link.LinkID);
                    break;
            }
        }
    }
}
