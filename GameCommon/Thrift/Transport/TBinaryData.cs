namespace Thrift.Transport
{
    /// <summary>
    /// Bytes that travel inside a message as one Thrift binary field (such as a serialized
    /// parameter list) and are read back through a protocol of their own. It keeps its own copy.
    /// </summary>
    public class TBinaryData : TMemoryBufferEx
    {
        public TBinaryData()
            : base(0)
        {
        }

        /// <summary>Takes a copy of count bytes of buf from offset on.</summary>
        public void Reset(byte[] buf, int offset, int count)
        {
            Reset();
            Write(buf, offset, count);
        }

        /// <summary>Takes a copy of the bytes the buffer still holds to be read.</summary>
        public void Reset(TMemoryBufferEx src)
        {
            Reset(src.GetBuffer(), src.ReadPos, src.Size);
        }

        public void Clone(TBinaryData src)
        {
            Reset(src);
        }
    }
}
