/*
 * Checks the client networking against a StandInServer that takes a free port (port 0). It covers
 * the length-prefixed frame format, the VarParam value codec, dispatch by opcode, login, and
 * session reuse after a dropped link. Each server test starts its own server, connects a
 * NetManager through Connect, and drives it with Pump, which calls NetManager.Update until a
 * condition holds. Replies reach a test only through getters that Keep registers before
 * connecting. Link events reach it only as strings in the Listener's heard list. Every server test
 * stops its server in finally, so a failed assertion doesn't leave it listening.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameCommon.Net;
using GameCommon.Serialize;
using GameData.NetMsgDef;
using GameServerStandIn;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace Game.Tests
{
    public class NetTests
    {
        /// <summary>Writes down what a link's owner hears, one line a call.</summary>
        internal class Listener : IServerListenner
        {
            /// <summary>
            /// Each callback appends one exact string, and tests wait with Contains on those
            /// strings. For example, Connect waits for "connected 5 True" if the link ID is 5.
            /// Duplicates are kept, and the list only grows.
            /// </summary>
            public readonly List<string> heard = new List<string>();
            /// <summary>
            /// Called only for a successful connect. The reuse test sets it so that Reuse runs
            /// inside the new link's connect callback.
            /// </summary>
            public Action<ulong> connected;

            public void OnConnected(ulong linkID, bool isOk)
            {
                // Concatenating a bool gives "True" or "False", which is the text Connect's wait
                // string has to match.
                heard.Add("connected " + linkID + " " + isOk);
                if (isOk && connected != null)
                    connected(linkID);
            }

            public void OnDisconnected(ulong linkID) { heard.Add("disconnected " + linkID); }
            public void OnReuseSessionSuccess(ulong linkID, ulong otherSessionKey) { heard.Add("reused " + linkID + " " + otherSessionKey); }
            public void OnReuseSessionFailed(ulong linkID, ulong otherSessionKey) { heard.Add("reuse failed " + linkID + " " + otherSessionKey); }
            public void OnDestory(ulong linkID) { heard.Add("destroyed " + linkID); }
            /// <summary>
            /// Ignored, so nothing is recorded for sends.
            /// </summary>
            public void OnSendRequest(NetServer thisServer) { }
        }

        /// <summary>
        /// Port 0 lets the server bind any free port, which is read back afterwards through
        /// server.Port. Logging is discarded. The caller must Stop the returned server.
        /// </summary>
        private static StandInServer StartServer()
        {
            ServerOptions options = new ServerOptions();
            options.port = 0;
            options.accountsFile = Path.Combine(DataFolder(), "gameserver/accounts.json");
            StandInServer server = new StandInServer(options, TextWriter.Null);
            server.Start();
            return server;
        }

        /// <summary>
        /// Walks up from the test binary's folder until it finds one that holds data/gameserver,
        /// then returns that folder's data path.
        /// </summary>
        private static string DataFolder()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "data/gameserver")))
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            return Path.Combine(folder, "data");
        }

        /// <summary>Runs the frame pump until done, at most 5 s.</summary>
        internal static void Pump(NetManager net, Func<bool> done)
        {
            // The deadline is checked before each update, so a condition that never holds ends the
            // wait after 5 s, and the final assert fails instead of hanging.
            DateTime end = DateTime.UtcNow.AddSeconds(5);
            while (!done() && DateTime.UtcNow < end)
            {
                net.Update();
                // The sleep gives the server real time to answer between updates.
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        /// <summary>Registers a handler that keeps the last message of T's opcode.</summary>
        internal static Func<T> Keep<T>(NetManager net, int opCode) where T : MsgHeader, new()
        {
            // Both lambdas capture last, so the returned getter sees whatever the handler stored.
            // It stays null until the first message of opCode arrives. Each later message replaces
            // it with a new object, which lets a test wait for a change of reference.
            T last = null;
            net.RegMsgHandler(opCode, (linkID, buf) =>
            {
                T msg = new T();
                // A message that doesn't parse fails the test from inside the frame pump.
                Assert.True(MsgHeader.GetMsg(buf, ref msg));
                last = msg;
            });
            return () => last;
        }

        internal static NetServer Connect(NetManager net, StandInServer server, Listener listener)
        {
            NetServer link = net.ConnectEx("127.0.0.1", (ushort)server.Port, listener, true, true);
            // Returns only after this link's successful connect. A connect reported with False
            // never matches, and the wait times out.
            Pump(net, () => listener.heard.Contains("connected " + link.LinkID + " True"));
            return link;
        }

        /// <summary>
        /// Builds the request without sending it.
        /// </summary>
        internal static MsgLoginRequest Login(string name, string password)
        {
            MsgLoginRequest msg = new MsgLoginRequest();
            msg.body_.account_name_ = name;
            msg.body_.account_password_ = password;
            return msg;
        }

        [Fact]
        public void FrameIsLengthThenOpcodeThenBody()
        {
            MsgLoginRequest login = Login("test", "密码");
            login.body_.is_relogin_ = true;
            byte[] frame = NetFrame.Pack(login);
            // The first four bytes hold the remaining length, big-endian. For example, bytes 00 00
            // 01 2C would mean 300 bytes follow the prefix.
            Assert.Equal(frame.Length - 4, (frame[0] << 24) | (frame[1] << 16) | (frame[2] << 8) | frame[3]);

            MemoryStream stream = new MemoryStream();
            stream.Write(frame, 0, frame.Length);
            // Six more bytes, a copy of the frame's own prefix plus two body bytes, follow the
            // full frame, so the second Read meets a frame that is cut short.
            stream.Write(frame, 0, 6);
            stream.Position = 0;
            // Reads exactly one frame and leaves the six trailing bytes in the stream.
            byte[] read = NetFrame.Read(stream);
            Assert.Equal(MsgLoginRequest.opCode, NetFrame.OpCode(read));
            MsgLoginRequest back = new MsgLoginRequest();
            Assert.True(MsgHeader.GetMsg(NetFrame.ToBuffer(read), ref back));
            // The non-ASCII password checks that strings survive the encoding round trip intact.
            Assert.Equal("密码", back.body_.account_password_);
            Assert.True(back.body_.is_relogin_);
            // The trailing prefix announces a full frame's length, but only two bytes follow, so
            // Read throws IOException.
            Assert.Throws<IOException>(() => NetFrame.Read(stream));
            // A stream that ends before any prefix gives null instead of an exception.
            Assert.Null(NetFrame.Read(new MemoryStream()));
        }

        [Fact]
        public void VarParamReadsBackEveryKindAsWritten()
        {
            VarParamList inner = new VarParamList();
            inner.Add(7L);
            inner.Add(new VarParamList());
            // One value of each supported kind, plus a nested list holding a long and an empty
            // list. The loop below compares every value except the last, because the list is
            // checked element by element afterwards.
            object[] values = { (sbyte)-3, (byte)200, (short)-30000, 123456789, -5000000000L, true, 2.5, "剑", inner };
            TMemoryBufferEx buf = new TMemoryBufferEx(16);
            VarParam.WriteArray(values, new TBinaryProtocol(buf));
            object[] back = VarParam.ReadArray(new TBinaryProtocol(buf));

            Assert.Equal(values.Length, back.Length);
            for (int i = 0; i < values.Length - 1; ++i)
            {
                // Each value must read back as the same CLR type, not widened: a short must not
                // come back as an int.
                Assert.Equal(values[i].GetType(), back[i].GetType());
                Assert.Equal(values[i], back[i]);
            }
            VarParamList list = Assert.IsType<VarParamList>(back[8]);
            Assert.Equal(7L, list[0]);
            Assert.Empty(Assert.IsType<VarParamList>(list[1]));
            // Reading consumed every byte that was written, so nothing is left behind in the
            // buffer.
            Assert.Equal(0, buf.Size);
            // A float (the mission's cost time) goes as a double.
            VarParam.WriteArray(new object[] { 1.5f }, new TBinaryProtocol(buf));
            // A float has no kind of its own; it reads back as the double 1.5.
            Assert.Equal(1.5, VarParam.ReadArray(new TBinaryProtocol(buf))[0]);
            // A char matches no kind, so writing it throws ArgumentException.
            Assert.Throws<ArgumentException>(() => VarParam.WriteArray(new object[] { 'c' }, new TBinaryProtocol(buf)));
        }

        [Fact]
        public void ReceivedMessageGoesToTheHandlerOfItsOpcode()
        {
            StandInServer server = StartServer();
            try
            {
                NetManager net = new NetManager();
                // Both handlers are registered before connecting, so no reply can arrive without
                // one.
                Func<MsgVersionCheckRespone> version = Keep<MsgVersionCheckRespone>(net, MsgVersionCheckRespone.opCode);
                Func<MsgLoginRespone> login = Keep<MsgLoginRespone>(net, MsgLoginRespone.opCode);
                NetServer link = Connect(net, server, new Listener());
                // A nonzero SessionKey shows that the server assigned a session during connect.
                Assert.NotEqual(0UL, link.SessionKey);

                MsgVersionCheckRequest check = new MsgVersionCheckRequest();
                check.body_.version_ = msg_base_defConstants.MESSAGE_VERSION_CG;
                Assert.True(link.Send(check));
                Pump(net, () => version() != null);
                Assert.Equal(StandInServer.RESULT_OK, version().body_.result_);
                // The login handler received nothing, so each message went only to the handler of
                // its own opcode.
                Assert.Null(login());
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void LoginTakesTheRightPasswordAndRefusesAWrongOne()
        {
            StandInServer server = StartServer();
            try
            {
                NetManager net = new NetManager();
                Func<MsgLoginRespone> login = Keep<MsgLoginRespone>(net, MsgLoginRespone.opCode);
                NetServer link = Connect(net, server, new Listener());

                link.Send(Login("test", "wrong"));
                Pump(net, () => login() != null);
                Assert.Equal(StandInServer.RESULT_WRONG_PASSWORD, login().body_.result_);
                // A refused login carries account ID 0.
                Assert.Equal(0L, login().body_.account_id_);

                // Holds the refused reply so the next wait ends only when a newer reply replaces
                // it. Keep stores a new object for each message.
                MsgLoginRespone refused = login();
                link.Send(Login("test", "123456"));
                Pump(net, () => login() != refused);
                Assert.Equal(StandInServer.RESULT_OK, login().body_.result_);
                Assert.Equal(10001L, login().body_.account_id_);
                Assert.Equal("张三", Assert.Single(login().body_.players_).name_);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void DroppedLinkIsReusedWithItsSession()
        {
            StandInServer server = StartServer();
            try
            {
                NetManager net = new NetManager();
                Listener listener = new Listener();
                Func<MsgLoginRespone> login = Keep<MsgLoginRespone>(net, MsgLoginRespone.opCode);
                Func<MsgScenePlayerEnterSceneRespone> enter = Keep<MsgScenePlayerEnterSceneRespone>(net, MsgScenePlayerEnterSceneRespone.opCode);
                NetServer first = Connect(net, server, listener);
                first.Send(Login("test", "123456"));
                Pump(net, () => login() != null);

                // ForceDisconnect drops the link but keeps the session, and the listener hears
                // OnDisconnected.
                first.ForceDisconnect();
                Pump(net, () => listener.heard.Contains("disconnected " + first.LinkID));
                // IsConnected is false once the drop has been reported.
                Assert.False(first.IsConnected());

                NetServer second = null;
                // second is assigned by the time this runs, because the connect callback fires
                // only during the later Pump.
                listener.connected = linkID => Assert.True(second.Reuse(first));
                second = net.ConnectEx("127.0.0.1", (ushort)server.Port, listener, true, true);
                // Success reports the old link's session key, and the new link takes that key as
                // its own.
                Pump(net, () => listener.heard.Contains("reused " + second.LinkID + " " + first.SessionKey));
                Assert.Equal(first.SessionKey, second.SessionKey);

                // The session is still logged in: the role enters without a new login.
                MsgScenePlayerEnterSceneRequest request = new MsgScenePlayerEnterSceneRequest();
                // No login is sent on this link. Entering the scene succeeds only because the
                // reused session is still logged in.
                request.body_.account_id_ = 10001;
                request.body_.player_id_ = 20001;
                second.Send(request);
                Pump(net, () => enter() != null);
                Assert.Equal(StandInServer.RESULT_OK, enter().body_.result_);
                Assert.Equal("张三", enter().body_.player_info_.name_);
                Assert.Equal(100L, enter().body_.player_info_.gold_money_);

                // A session closed on purpose is gone: reusing it fails.
                second.Disconnect();
                // A deliberate Disconnect is reported as OnDestory, never as OnDisconnected,
                // unlike ForceDisconnect above.
                Pump(net, () => listener.heard.Contains("destroyed " + second.LinkID));
                Assert.DoesNotContain("disconnected " + second.LinkID, listener.heard);
                NetServer third = null;
                // Reuse still returns true here. The refusal arrives later as
                // OnReuseSessionFailed, naming second's key, which is first's key.
                listener.connected = linkID => Assert.True(third.Reuse(second));
                third = net.ConnectEx("127.0.0.1", (ushort)server.Port, listener, true, true);
                Pump(net, () => listener.heard.Contains("reuse failed " + third.LinkID + " " + first.SessionKey));
                // After the failed reuse, the third link keeps a session key of its own.
                Assert.NotEqual(first.SessionKey, third.SessionKey);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
