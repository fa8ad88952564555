/*
 * Checks the message layer over Thrift's binary protocol. Each packet is a 32-bit opcode followed
 * by the message body, and MsgHeader.GetMsg reads it back from the front of a TMemoryBufferEx,
 * refusing a type whose opcode doesn't match. Several packets share one buffer, so each read must
 * consume exactly its own bytes, which the final Size of 0 confirms. A hand-built packet checks
 * the decoding of nested structs, lists and maps. MakeOpCode is checked for collisions, and
 * RankTitle.Read is shown skipping unknown fields of every kind.
 */
using System;
using System.Collections.Generic;
using GameCommon;
using GameCommon.Net;
using GameData.NetMsgDef;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace Game.Tests
{
    public class GameCommonTests
    {
        /// <summary>A packet as it goes out: the opcode, then what the message's Serialize writes.</summary>
        private static void Send(TMemoryBufferEx packets, MsgHeader msg)
        {
            // Writes append to the shared buffer, so successive calls queue packets in order.
            TBinaryProtocol prot = new TBinaryProtocol(packets);
            prot.WriteI32(msg.GetOpCode());
            msg.Serialize(new GameCommon.Thrift.ThriftWriteArchive(prot));
        }

        [Fact]
        public void SentMessagesAreReadBackByOpcodeIntoTheSameFields()
        {
            TMemoryBufferEx packets = new TMemoryBufferEx(16);

            MsgVersionCheckRequest version = new MsgVersionCheckRequest();
            version.body_.version_ = msg_base_defConstants.MESSAGE_VERSION_CG;
            Send(packets, version);

            // The RPC arguments go through a buffer of their own, as GameServer.SendRpcCall does.
            TMemoryBufferEx rpcSerBuffer = new TMemoryBufferEx(4);
            TBinaryProtocol rpcSerProtocol = new TBinaryProtocol(rpcSerBuffer);
            rpcSerProtocol.WriteI32(-7);
            rpcSerProtocol.WriteString("剑");
            MsgSceneRpcCallCG rpc = new MsgSceneRpcCallCG();
            rpc.body_.scene_id_ = 1001;
            // 2^40 needs more than 32 bits, so this checks that player_id_ travels as a 64-bit
            // value.
            rpc.body_.player_id_ = 1L << 40;
            rpc.body_.func_name_ = "GetCommonEmail";
            rpc.body_.parameters_data_.Reset(rpcSerBuffer);
            Send(packets, rpc);

            MsgLogFirstPassMissionCG log = new MsgLogFirstPassMissionCG();
            log.body_.account_id_ = 77;
            log.body_.channel_id_ = 3;
            log.body_.scene_no_ = 12;
            log.body_.level_ = 30;
            log.body_.total_fight_point_ = 9000;
            log.body_.max_fight_point_ = 4000;
            log.body_.dead_count_ = 2;
            log.body_.memo_str_ = "first";
            Send(packets, log);

            MsgVersionCheckRespone wrong = new MsgVersionCheckRespone();
            // The copy lets a wrong message type be tried without disturbing the packets read
            // below. MsgVersionCheckRespone's opcode isn't the first packet's, so GetMsg must
            // return false.
            TMemoryBufferEx copy = new TMemoryBufferEx(0);
            copy.Write(packets.GetBuffer(), 0, packets.Size);
            Assert.False(MsgHeader.GetMsg(copy, ref wrong));

            MsgVersionCheckRequest versionIn = new MsgVersionCheckRequest();
            // Reads must follow send order, since each GetMsg takes one packet from the front.
            Assert.True(MsgHeader.GetMsg(packets, ref versionIn));
            Assert.Equal(msg_base_defConstants.MESSAGE_VERSION_CG, versionIn.body_.version_);

            MsgSceneRpcCallCG rpcIn = new MsgSceneRpcCallCG();
            Assert.True(MsgHeader.GetMsg(packets, ref rpcIn));
            Assert.Equal(1001, rpcIn.body_.scene_id_);
            Assert.Equal(1L << 40, rpcIn.body_.player_id_);
            Assert.Equal("GetCommonEmail", rpcIn.body_.func_name_);
            // The argument buffer is read with the same calls, in the same order, as it was
            // written.
            TBinaryProtocol args = new TBinaryProtocol(rpcIn.body_.parameters_data_);
            Assert.Equal(-7, args.ReadI32());
            Assert.Equal("剑", args.ReadString());

            MsgLogFirstPassMissionCG logIn = new MsgLogFirstPassMissionCG();
            Assert.True(MsgHeader.GetMsg(packets, ref logIn));
            Assert.Equal(77, logIn.body_.account_id_);
            Assert.Equal(3, logIn.body_.channel_id_);
            Assert.Equal(12, logIn.body_.scene_no_);
            Assert.Equal(30, logIn.body_.level_);
            Assert.Equal(9000, logIn.body_.total_fight_point_);
            Assert.Equal(4000, logIn.body_.max_fight_point_);
            Assert.Equal(2, logIn.body_.dead_count_);
            Assert.Equal("first", logIn.body_.memo_str_);
            // Size 0 shows that the three reads consumed every byte written.
            Assert.Equal(0, packets.Size);
        }

        [Fact]
        public void ReceivedPlayerRecordIsDecodedWithItsCreatureAndPlayerParts()
        {
            // The packet as the server writes it: the opcode, then the daily update whose field 1
            // is the FullPlayerInfo, itself three structs: CreatureInfo, PlayerInfo, its own.
            TMemoryBufferEx packet = new TMemoryBufferEx(64);
            TBinaryProtocol prot = new TBinaryProtocol(packet);
            prot.WriteI32(MsgPlayerUpdateDailyGC.opCode);
            BeginField(prot, TType.Struct, 1);
            // The player info's parts follow one another with no field header between them, each
            // ended by its own FieldStop; the first part holds fields 1, 2 and 3.
            BeginField(prot, TType.I64, 1);
            // -5,000,000,000 doesn't fit in 32 bits, so this value checks both the width and the
            // sign of id_.
            prot.WriteI64(-5000000000L);
            BeginField(prot, TType.String, 2);
            prot.WriteString("张三");
            BeginField(prot, TType.I16, 3);
            prot.WriteI16(42);
            prot.WriteFieldStop();
            // The second part starts here; its fields 10, 102 and 105 are expected in vip_level_,
            // job_ and account_id_.
            BeginField(prot, TType.I16, 10);
            prot.WriteI16(7);
            BeginField(prot, TType.Byte, 102);
            // A negative byte checks that job_ keeps its sign.
            prot.WriteByte(-2);
            BeginField(prot, TType.I64, 105);
            prot.WriteI64(123456789012L);
            prot.WriteFieldStop();
            // The third part starts here. Its list holds two structs, each with fields 1 and 2 and
            // its own stop; i = 2 gives id 20 and subject "mail2".
            BeginField(prot, TType.List, 2);
            prot.WriteListBegin(new TList(TType.Struct, 2));
            for (int i = 1; i <= 2; ++i)
            {
                BeginField(prot, TType.I32, 1);
                prot.WriteI32(i * 10);
                BeginField(prot, TType.String, 2);
                prot.WriteString("mail" + i);
                prot.WriteFieldStop();
            }
            BeginField(prot, TType.I64, 41);
            prot.WriteI64(99);
            BeginField(prot, TType.Map, 43);
            // Two I16 pairs, 1 to 3 and 6 to -1; key 6 is checked below.
            prot.WriteMapBegin(new TMap(TType.I16, TType.I16, 2));
            prot.WriteI16(1);
            prot.WriteI16(3);
            prot.WriteI16(6);
            prot.WriteI16(-1);
            prot.WriteFieldStop();
            // The first stop ends the player info's own part; the second ends the message body.
            prot.WriteFieldStop();

            MsgPlayerUpdateDailyGC msg = new MsgPlayerUpdateDailyGC();
            Assert.True(MsgHeader.GetMsg(packet, ref msg));
            FullPlayerInfo info = msg.body_.player_info_;
            Assert.Equal(-5000000000L, info.id_);
            Assert.Equal("张三", info.name_);
            Assert.Equal(42, info.level_);
            Assert.Equal(7, info.vip_level_);
            Assert.Equal(-2, info.job_);
            Assert.Equal(123456789012L, info.account_id_);
            Assert.Equal(new[] { 10, 20 }, info.email_datas_.ConvertAll(e => e.email_id_));
            Assert.Equal("mail2", info.email_datas_[1].subject_);
            Assert.Equal(99, info.gold_money_);
            Assert.Equal(2, info.recharge_time_.Count);
            Assert.Equal(-1, info.recharge_time_[6]);
            Assert.Equal(0, packet.Size);
        }

        [Fact]
        public void DistinctDirTypeIdTriplesGiveDistinctOpcodes()
        {
            HashSet<int> seen = new HashSet<int>();
            // Every dir, every type and each id from 0 to 255 is packed. Add returns false on a
            // repeat, so any overlap between the packed parts fails here.
            foreach (int dir in Enum.GetValues(typeof(MsgDir)))
            {
                foreach (int type in Enum.GetValues(typeof(MsgType)))
                {
                    for (int id = 0; id < 256; ++id)
                    {
                        Assert.True(seen.Add(MsgHeader.MakeOpCode(dir, type, id)));
                    }
                }
            }
            // The CG and GC forms of the same message must still get different opcodes.
            Assert.NotEqual(MsgSceneOperationCG.opCode, MsgSceneOperationGC.opCode);
        }

        [Fact]
        public void ReadSkipsFieldsItDoesNotKnowOfEveryKind()
        {
            TMemoryBufferEx buffer = new TMemoryBufferEx(8);
            TBinaryProtocol prot = new TBinaryProtocol(buffer);
            // Field 9 is a struct holding a list of maps and a double, all of which RankTitle must
            // skip by type.
            BeginField(prot, TType.Struct, 9);
            BeginField(prot, TType.List, 1);
            prot.WriteListBegin(new TList(TType.Map, 1));
            prot.WriteMapBegin(new TMap(TType.I16, TType.String, 1));
            prot.WriteI16(1);
            prot.WriteString("nested");
            prot.WriteFieldStop();
            BeginField(prot, TType.Double, 8);
            prot.WriteDouble(2.5);
            BeginField(prot, TType.I32, 1);
            prot.WriteI32(5);
            BeginField(prot, TType.Bool, 7);
            prot.WriteBool(true);
            // Field 2 is written as an I64, yet max_rank_ is expected to stay 0.
            BeginField(prot, TType.I64, 2);
            prot.WriteI64(6);
            BeginField(prot, TType.String, 3);
            prot.WriteString("top");
            BeginField(prot, TType.Byte, 6);
            prot.WriteByte(1);
            prot.WriteFieldStop();
            // A value written after the struct's stop checks that Read consumed the struct and
            // nothing beyond it.
            prot.WriteI32(0x5EED);

            RankTitle title = new RankTitle();
            title.Read(prot);
            Assert.Equal(5, title.min_rank_);
            Assert.Equal(0, title.max_rank_);
            Assert.Equal("top", title.title_);
            Assert.Equal(0x5EED, prot.ReadI32());
        }

        /// <summary>
        /// Writes only the field header; the caller writes the value that follows.
        /// </summary>
        private static void BeginField(TProtocol prot, TType type, short id)
        {
            TField field = new TField();
            field.Type = type;
            field.ID = id;
            prot.WriteFieldBegin(field);
        }
    }
}
