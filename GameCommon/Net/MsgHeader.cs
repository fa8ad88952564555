using Thrift.Protocol;
using Thrift.Transport;
using GameCommon.Thrift;

namespace GameCommon.Net
{
    /// <summary>
    /// Reads or writes the Thrift parts of a message; one archive does one of the two.
    /// </summary>
    public interface ISerializeArchiveBase
    {
        /// <summary>
        /// Reads obj from the archive or writes it there; a null obj is created first.
        /// </summary>
        void HandleThirft<T>(ref T obj) where T : TBase, new();
    }

    /// <summary>
    /// Base of every message. On the wire a message is its opcode as a Thrift I32, then what its
    /// Serialize writes: the body as one Thrift struct.
    /// </summary>
    public class MsgHeader
    {
        private readonly int opCode;

        public MsgHeader(int opCode)
        {
            this.opCode = opCode;
        }

        /// <summary>
        /// Packs the direction (MsgDir), the category (MsgType) and the id within the category
        /// into one int: dir in the top byte, type in the next, id in the low 16 bits.
        /// </summary>
        public static int MakeOpCode(int dir, int type, int id)
        {
            return (dir << 24) | (type << 16) | id;
        }

        public int GetOpCode()
        {
            return opCode;
        }

        public virtual void Serialize(ISerializeArchiveBase ar)
        {
        }

        /// <summary>
        /// Reads one message from the buffer's read position into msg. False, with msg untouched,
        /// when the packet holds another message.
        /// </summary>
        public static bool GetMsg<T>(TMemoryBufferEx packetBuff, ref T msg) where T : MsgHeader
        {
            TBinaryProtocol prot = new TBinaryProtocol(packetBuff);
            if (prot.ReadI32() != msg.GetOpCode())
            {
                return false;
            }
            msg.Serialize(new ThriftReadArchive(prot));
            return true;
        }
    }
}
