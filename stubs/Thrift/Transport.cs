// Stand-in for the Thrift runtime's TTransport and TMemoryBuffer, written for this project from
// the game's callers; not Apache Thrift's code.
using System.IO;

namespace Thrift.Transport
{
    public abstract class TTransport
    {
        /// <summary>Reads up to len bytes; returns how many it read, 0 at the end.</summary>
        public abstract int Read(byte[] buf, int off, int len);

        public abstract void Write(byte[] buf, int off, int len);

        /// <summary>Reads exactly len bytes, or throws when the data ends first.</summary>
        public int ReadAll(byte[] buf, int off, int len)
        {
            int got = 0;
            while (got < len)
            {
                int ret = Read(buf, off + got, len - got);
                if (ret <= 0)
                {
                    throw new TException("Cannot read " + len + " bytes, the data ends after " + got);
                }
                got += ret;
            }
            return got;
        }
    }

    /// <summary>Reads from the bytes it was made with, or collects what is written.</summary>
    public class TMemoryBuffer : TTransport
    {
        private readonly MemoryStream byteStream;

        public TMemoryBuffer()
        {
            byteStream = new MemoryStream();
        }

        public TMemoryBuffer(byte[] buf)
        {
            byteStream = new MemoryStream(buf);
        }

        public override int Read(byte[] buf, int off, int len)
        {
            return byteStream.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            byteStream.Write(buf, off, len);
        }

        /// <summary>A copy of every byte the buffer holds.</summary>
        public byte[] GetBuffer()
        {
            return byteStream.ToArray();
        }
    }
}
