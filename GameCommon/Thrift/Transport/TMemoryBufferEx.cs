using System;

namespace Thrift.Transport
{
    /// <summary>
    /// A reusable byte buffer for packets: writes append at the end, reads take from ReadPos.
    /// It grows when a write does not fit.
    /// </summary>
    public class TMemoryBufferEx : TTransport
    {
        private byte[] buffer;
        private int readPos;
        private int writePos;

        public TMemoryBufferEx(int capacity)
        {
            buffer = new byte[capacity];
        }

        /// <summary>Where the next read starts in GetBuffer().</summary>
        public int ReadPos
        {
            get { return readPos; }
        }

        /// <summary>How many bytes from ReadPos on are still to be read.</summary>
        public int Size
        {
            get { return writePos - readPos; }
        }

        /// <summary>The backing array itself; the data is Size bytes from ReadPos.</summary>
        public byte[] GetBuffer()
        {
            return buffer;
        }

        /// <summary>Empties the buffer, keeping its array.</summary>
        public void Reset()
        {
            readPos = 0;
            writePos = 0;
        }

        public override int Read(byte[] buf, int off, int len)
        {
            int count = Math.Min(len, writePos - readPos);
            Buffer.BlockCopy(buffer, readPos, buf, off, count);
            readPos += count;
            return count;
        }

        public override void Write(byte[] buf, int off, int len)
        {
            if (writePos + len > buffer.Length)
            {
                Array.Resize(ref buffer, Math.Max(buffer.Length * 2, writePos + len));
            }
            Buffer.BlockCopy(buf, off, buffer, writePos, len);
            writePos += len;
        }
    }
}
