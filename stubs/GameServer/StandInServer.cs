// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The link layer: NetFrame's frames and NetServer's control frames (session key, reuse,
// keep-alive, close), sessions kept for reuse, and the dispatch of messages by opcode.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameCommon.Net;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServerStandIn
{
    /// <summary>
    /// A session: what the server keeps of a client across its links. A dropped link leaves it
    /// waiting reuseSeconds for a link that reuses it.
    /// </summary>
    public class Session
    {
        public ulong key;
        public Link link;
        public DateTime droppedAt;
        /// <summary>The logged-in account, null before the login or after the logout.</summary>
        public Account account;
        /// <summary>The role that entered the scene, null before.</summary>
        public FullPlayerInfo player;
        public bool sceneReady;
        /// <summary>The scene a room's role goes back to when it leaves the room.</summary>
        public int roomReturnScene;
        /// <summary>The revives paid in the room the role is in.</summary>
        public int roomRespawns;
        /// <summary>The offline arena's opponent (a kept role) and the servants dead in its fight.</summary>
        public FullPlayerInfo arenaOpponent;
        public HashSet<long> arenaDead;
        /// <summary>In the bet arena's queue; the opponent found there (a kept role) until its fight ends.</summary>
        public bool pvpQueued;
        public FullPlayerInfo pvpRival;
    }

    /// <summary>One client connection.</summary>
    public class Link
    {
        public TcpClient client;
        public Stream stream;
        public Session session;
        public readonly object sendLock = new object();

        public void Send(byte[] frame)
        {
            lock (sendLock)
            {
                try
                {
                    stream.Write(frame, 0, frame.Length);
                }
                catch (Exception)
                {
                    client.Close();
                }
            }
        }

        public void Send(MsgHeader msg)
        {
            Send(NetFrame.Pack(msg));
        }
    }

    /// <summary>
    /// The game server stand-in: accepts links on 127.0.0.1 and answers each message under one
    /// lock, through the handler that Handlers registers for its opcode.
    /// </summary>
    public partial class StandInServer
    {
        /// <summary>Handles a message: the buffer holds its opcode and body, as MsgHeader.GetMsg reads it.</summary>
        public delegate void MessageHandler(Link link, TMemoryBufferEx buf);

        public readonly ServerOptions options;
        private readonly TextWriter log;
        private readonly object stateLock = new object();
        private readonly Dictionary<ulong, Session> sessions = new Dictionary<ulong, Session>();
        private readonly Dictionary<int, MessageHandler> handlers = new Dictionary<int, MessageHandler>();
        private readonly Random random = new Random();
        private TcpListener listener;
        private AccountStore accounts;

        public StandInServer(ServerOptions options, TextWriter log)
        {
            this.options = options;
            this.log = log;
        }

        /// <summary>The port it listens on, once started.</summary>
        public int Port { get; private set; }

        /// <summary>Loads the accounts and starts listening and accepting, on a thread of its own.</summary>
        public void Start()
        {
            accounts = AccountStore.Load(options.accountsFile);
            RegisterHandlers();
            listener = new TcpListener(IPAddress.Loopback, options.port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread thread = new Thread(AcceptLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Stops listening and closes every link.</summary>
        public void Stop()
        {
            listener.Stop();
            lock (stateLock)
            {
                foreach (Session session in sessions.Values)
                {
                    if (session.link != null)
                    {
                        session.link.client.Close();
                    }
                }
                sessions.Clear();
            }
        }

        /// <summary>The server's clock: seconds since 1970, UTC.</summary>
        private static long ServerTime()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// Runs the action delayMs later, under the server's lock, on the session's link if it
        /// still has one.
        /// </summary>
        private void Later(Session session, int delayMs, Action<Link> action)
        {
            System.Threading.Tasks.Task.Delay(delayMs).ContinueWith(t =>
            {
                lock (stateLock)
                {
                    if (session.link != null)
                        action(session.link);
                }
            });
        }

        private void Log(string line)
        {
            lock (log)
            {
                log.WriteLine("[game server] " + line);
                log.Flush();
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Thread thread = new Thread(() => Serve(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>Gives the link a new session, then reads its frames until it ends or stays silent idleSeconds.</summary>
        private void Serve(TcpClient client)
        {
            Link link = new Link();
            link.client = client;
            client.NoDelay = true;
            client.ReceiveTimeout = options.idleSeconds * 1000;
            link.stream = client.GetStream();
            lock (stateLock)
            {
                Attach(link, NewSession());
                long key = (long)link.session.key;
                link.Send(NetFrame.Pack(NetServer.OpSessionKey, prot => prot.WriteI64(key)));
            }
            try
            {
                byte[] frame;
                while ((frame = NetFrame.Read(link.stream)) != null)
                {
                    lock (stateLock)
                    {
                        if (!Handle(link, frame))
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            client.Close();
            lock (stateLock)
            {
                if (link.session != null && link.session.link == link)
                {
                    link.session.link = null;
                    link.session.droppedAt = DateTime.UtcNow;
                }
            }
        }

        private Session NewSession()
        {
            List<ulong> expired = new List<ulong>();
            foreach (Session s in sessions.Values)
            {
                if (s.link == null && (DateTime.UtcNow - s.droppedAt).TotalSeconds > options.reuseSeconds)
                {
                    expired.Add(s.key);
                }
            }
            expired.ForEach(k => sessions.Remove(k));
            Session session = new Session();
            do
            {
                byte[] bytes = new byte[8];
                random.NextBytes(bytes);
                session.key = BitConverter.ToUInt64(bytes, 0);
            }
            while (session.key == 0 || sessions.ContainsKey(session.key));
            sessions.Add(session.key, session);
            return session;
        }

        private static void Attach(Link link, Session session)
        {
            link.session = session;
            session.link = link;
        }

        /// <summary>Handles one frame; false when the link is to be closed.</summary>
        private bool Handle(Link link, byte[] frame)
        {
            int opCode = NetFrame.OpCode(frame);
            if (opCode == NetServer.OpKeepAlive)
            {
                link.Send(NetFrame.Pack(NetServer.OpKeepAliveAck, null));
            }
            else if (opCode == NetServer.OpReuseRequest)
            {
                Reuse(link, (ulong)NetFrame.BodyReader(frame).ReadI64());
            }
            else if (opCode == NetServer.OpClose)
            {
                Log("session closed by the client");
                sessions.Remove(link.session.key);
                link.session = null;
                return false;
            }
            else
            {
                MessageHandler handler;
                if (handlers.TryGetValue(opCode, out handler))
                {
                    handler(link, NetFrame.ToBuffer(frame));
                }
                else
                {
                    Log("no handler for message " + opCode.ToString("X8"));
                }
            }
            return true;
        }

        /// <summary>
        /// Moves the link into the session asked for when it is known and not expired, closing a
        /// link that still held it; the link's own new session is dropped. Else the link keeps its
        /// session. Answers REUSE_RESULT.
        /// </summary>
        private void Reuse(Link link, ulong asked)
        {
            Session old;
            bool ok = sessions.TryGetValue(asked, out old) && old != link.session
                && (old.link != null || (DateTime.UtcNow - old.droppedAt).TotalSeconds <= options.reuseSeconds);
            if (ok)
            {
                if (old.link != null)
                {
                    old.link.session = null;
                    old.link.client.Close();
                }
                sessions.Remove(link.session.key);
                Attach(link, old);
                Log("session reused");
            }
            else
            {
                Log("session reuse refused");
            }
            long askedKey = (long)asked;
            long nowKey = (long)link.session.key;
            link.Send(NetFrame.Pack(NetServer.OpReuseResult, prot =>
            {
                prot.WriteBool(ok);
                prot.WriteI64(askedKey);
                prot.WriteI64(nowKey);
            }));
        }
    }
}
