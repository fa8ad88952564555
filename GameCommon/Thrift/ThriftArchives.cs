using Thrift.Protocol;
using GameCommon.Net;

namespace GameCommon.Thrift
{
    /// <summary>
    /// Reads each Thrift struct a message hands it from a protocol.
    /// </summary>
    public class ThriftReadArchive : ISerializeArchiveBase
    {
        private readonly TProtocol prot;

        public ThriftReadArchive(TProtocol prot)
        {
            this.prot = prot;
        }

        public void HandleThirft<T>(ref T obj) where T : TBase, new()
        {
            if (obj == null)
            {
                obj = new T();
            }
            obj.Read(prot);
        }
    }

    /// <summary>
    /// Writes each Thrift struct a message hands it to a protocol.
    /// </summary>
    public class ThriftWriteArchive : ISerializeArchiveBase
    {
        private readonly TProtocol prot;

        public ThriftWriteArchive(TProtocol prot)
        {
            this.prot = prot;
        }

        public void HandleThirft<T>(ref T obj) where T : TBase, new()
        {
            if (obj == null)
            {
                obj = new T();
            }
            obj.Write(prot);
        }
    }
}
