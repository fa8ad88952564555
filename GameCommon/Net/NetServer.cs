using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameCommon.Net
{
    /// <summary>
    /// One TCP link to the game server. Frames are NetFrame's: int32 length, int32 opcode, body.
    /// Besides the game's messages the link carries control frames of its own, with opcodes no
    /// message has (type 0x7F, above MsgType.TYPE_MAX; dir 0) and bodies of plain
    /// TBinaryProtocol values, not structs:
    /// <list type="table">
    /// <item>SESSION_KEY (0x007F0001), server to client, right after the accept: i64 the key of the
    /// new session the server made for the link. The link counts as connected (OnConnected true)
    /// once it arrives.</item>
    /// <item>REUSE_REQUEST (0x007F0002), client to server: i64 the key of an earlier session, which
    /// this link asks to continue instead of its new one.</item>
    /// <item>REUSE_RESULT (0x007F0003), server to client: bool ok, i64 the key asked for, i64 the key
    /// the link holds now (the one asked for when ok; its new session's key when not, the old
    /// session being unknown or expired).</item>
    /// <item>KEEP_ALIVE (0x007F0004), client to server, empty: sent when the link has sent nothing
    /// for KeepAliveInterval ms while NeedKeepAlive; a server drops a link it hears nothing from.</item>
    /// <item>KEEP_ALIVE_ACK (0x007F0005), server to client, empty: the answer to KEEP_ALIVE.</item>
    /// <item>CLOSE (0x007F0006), client to server, empty: the owner ends the link on purpose
    /// (Disconnect); the server forgets its session at once instead of keeping it to be reused.</item>
    /// </list>
    /// A link that just drops keeps its session on the server for a while, and a new link may
    /// take it over with Reuse.
    /// </summary>
    public class NetServer
    {
        /// <summary>Handles a received message: the buffer holds its opcode, then its body.</summary>
        public delegate void OnMessageHandler(ulong linkID, TMemoryBufferEx buf);

        /// <summary>The MsgType value of control frames.</summary>
        public const int ControlType = 0x7F;
        public static readonly int OpSessionKey = MsgHeader.MakeOpCode(0, ControlType, 1);
        public static readonly int OpReuseRequest = MsgHeader.MakeOpCode(0, ControlType, 2);
        public static readonly int OpReuseResult = MsgHeader.MakeOpCode(0, ControlType, 3);
        public static readonly int OpKeepAlive = MsgHeader.MakeOpCode(0, ControlType, 4);
        public static readonly int OpKeepAliveAck = MsgHeader.MakeOpCode(0, ControlType, 5);
        public static readonly int OpClose = MsgHeader.MakeOpCode(0, ControlType, 6);

        /// <summary>Whether links made with keep-alive on send KEEP_ALIVE frames at all.</summary>
        public static bool NeedKeepAlive = true;

        /// <summary>How long a link stays silent before it sends a KEEP_ALIVE, in ms.</summary>
        public static int KeepAliveInterval = 5000;

        private readonly NetManager manager;
        private readonly IServerListenner listener;
        private readonly TcpClient client = new TcpClient();
        private readonly object sendLock = new object();
        private NetworkStream stream;
        private volatile bool connected;
        private int dropped;
        private bool announced;
        private int lastSendTick;

        internal NetServer(NetManager manager, ulong linkID, IServerListenner listener, bool reusable, bool keepAlive)
        {
            this.manager = manager;
            this.LinkID = linkID;
            this.listener = listener;
            this.Reusable = reusable;
            this.KeepAlive = keepAlive;
        }

        public ulong LinkID { get; private set; }

        /// <summary>The key of the session the server holds for the link; 0 until it is given.</summary>
        public ulong SessionKey { get; private set; }

        /// <summary>Whether the link may take over an earlier session with Reuse.</summary>
        public bool Reusable { get; private set; }

        /// <summary>Whether the link sends KEEP_ALIVE frames (while NeedKeepAlive).</summary>
        public bool KeepAlive { get; private set; }

        internal IServerListenner Listener
        {
            get { return listener; }
        }

        internal bool Destroyed { get; set; }

        public bool IsConnected()
        {
            return connected;
        }

        /// <summary>
        /// Sends the message in one frame; false when the link is not connected or the write fails
        /// (the link then drops).
        /// </summary>
        public bool Send<T>(T msg) where T : MsgHeader
        {
            if (!connected)
            {
                return false;
            }
            listener.OnSendRequest(this);
            return SendFrame(NetFrame.Pack(msg));
        }

        /// <summary>
        /// Asks the server to continue old's session on this link instead of its new one. The
        /// answer comes later through OnReuseSessionSuccess or OnReuseSessionFailed; false when
        /// the request can't be sent (this link not connected or not reusable, old without a
        /// session).
        /// </summary>
        public bool Reuse(NetServer old)
        {
            if (!connected || !Reusable || old == null || old.SessionKey == 0)
            {
                return false;
            }
            long key = (long)old.SessionKey;
            return SendFrame(NetFrame.Pack(OpReuseRequest, prot => prot.WriteI64(key)));
        }

        /// <summary>
        /// Ends the link on purpose: tells the server (CLOSE), closes it and destroys it;
        /// OnDestory follows, OnDisconnected does not.
        /// </summary>
        public void Disconnect()
        {
            manager.Destroy(this);
        }

        /// <summary>
        /// Drops the link as a broken network would, without a word to the server, which keeps the
        /// session to be reused. OnDisconnected follows (OnConnected false when it was still
        /// connecting); the link stays known until it is disconnected.
        /// </summary>
        public void ForceDisconnect()
        {
            Drop();
        }

        internal void Start(string ip, ushort port)
        {
            Thread thread = new Thread(() => Run(ip, port));
            thread.IsBackground = true;
            thread.Name = "NetServer " + LinkID;
            thread.Start();
        }

        /// <summary>Connects, then reads frames until the link ends; every outcome is posted to the manager.</summary>
        private void Run(string ip, ushort port)
        {
            try
            {
                client.NoDelay = true;
                client.Connect(ip, port);
                lock (sendLock)
                {
                    stream = client.GetStream();
                    lastSendTick = Environment.TickCount;
                    connected = dropped == 0;
                }
            }
            catch (Exception)
            {
            }
            if (!connected)
            {
                client.Close();
                manager.Post(this, NetManager.EventKind.ConnectFailed, null);
                return;
            }
            try
            {
                byte[] frame;
                while ((frame = NetFrame.Read(stream)) != null)
                {
                    manager.Post(this, NetManager.EventKind.Frame, frame);
                }
            }
            catch (Exception)
            {
            }
            Drop();
        }

        internal bool SendFrame(byte[] frame)
        {
            lock (sendLock)
            {
                if (!connected)
                {
                    return false;
                }
                try
                {
                    stream.Write(frame, 0, frame.Length);
                    lastSendTick = Environment.TickCount;
                    return true;
                }
                catch (Exception)
                {
                }
            }
            Drop();
            return false;
        }

        /// <summary>Sends KEEP_ALIVE when the link is due for one.</summary>
        internal void KeepAliveTick()
        {
            if (connected && KeepAlive && NeedKeepAlive && Environment.TickCount - lastSendTick >= KeepAliveInterval)
            {
                SendFrame(NetFrame.Pack(OpKeepAlive, null));
            }
        }

        /// <summary>Closes the socket; the first time, and only if the link was connected, OnDisconnected is posted.</summary>
        private void Drop()
        {
            if (Interlocked.Exchange(ref dropped, 1) != 0)
            {
                return;
            }
            bool wasConnected;
            lock (sendLock)
            {
                wasConnected = connected;
                connected = false;
            }
            client.Close();
            if (wasConnected)
            {
                manager.Post(this, NetManager.EventKind.Disconnected, null);
            }
        }

        /// <summary>Closes the link for good, telling the server first when it is still up.</summary>
        internal void Close()
        {
            SendFrame(NetFrame.Pack(OpClose, null));
            Interlocked.Exchange(ref dropped, 1);
            lock (sendLock)
            {
                connected = false;
            }
            client.Close();
        }

        /// <summary>Handles a control frame, or hands a message to its handler; on the pump's thread.</summary>
        internal void HandleFrame(byte[] frame, NetServer.OnMessageHandler handler)
        {
            int opCode = NetFrame.OpCode(frame);
            if (opCode == OpSessionKey)
            {
                SessionKey = (ulong)NetFrame.BodyReader(frame).ReadI64();
                if (!announced)
                {
                    announced = true;
                    listener.OnConnected(LinkID, true);
                }
            }
            else if (opCode == OpReuseResult)
            {
                TBinaryProtocol body = NetFrame.BodyReader(frame);
                bool ok = body.ReadBool();
                ulong asked = (ulong)body.ReadI64();
                SessionKey = (ulong)body.ReadI64();
                if (ok)
                {
                    listener.OnReuseSessionSuccess(LinkID, asked);
                }
                else
                {
                    listener.OnReuseSessionFailed(LinkID, asked);
                }
            }
            else if (opCode == OpKeepAliveAck)
            {
            }
            else if (handler != null)
            {
                handler(LinkID, NetFrame.ToBuffer(frame));
            }
            else
            {
                CoreSystem.Assistant.DebugHelper.LogWarning("No handler for message " + opCode.ToString("X8") + " on link " + LinkID);
            }
        }
    }
}
