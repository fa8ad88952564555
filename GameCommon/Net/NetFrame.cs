using System;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;
using GameCommon.Thrift;

namespace GameCommon.Net
{
    /// <summary>
    /// The framing on the game server's TCP link, the same both ways. A frame is an int32 length,
    /// then that many bytes: the message's opcode as an int32, then its body, what the message's
    /// Serialize writes through TBinaryProtocol. Integers are big-endian, as TBinaryProtocol
    /// writes them; the length does not count itself. The opcode and body are what
    /// MsgHeader.GetMsg reads.
    /// </summary>
    public static class NetFrame
    {
        /// <summary>The largest opcode and body a frame may carry; a longer one ends the link.</summary>
        public const int MaxFrameSize = 16 * 1024 * 1024;

        /// <summary>
        /// The whole frame of a message: length, opcode, body.
        /// </summary>
        public static byte[] Pack(MsgHeader msg)
        {
            TMemoryBufferEx buf = new TMemoryBufferEx(256);
            TBinaryProtocol prot = new TBinaryProtocol(buf);
            prot.WriteI32(0);
            prot.WriteI32(msg.GetOpCode());
            msg.Serialize(new ThriftWriteArchive(prot));
            return Seal(buf);
        }

        /// <summary>
        /// The whole frame of a control opcode whose body the writer puts down through the
        /// protocol (nothing when it is null).
        /// </summary>
        public static byte[] Pack(int opCode, Action<TProtocol> writeBody)
        {
            TMemoryBufferEx buf = new TMemoryBufferEx(32);
            TBinaryProtocol prot = new TBinaryProtocol(buf);
            prot.WriteI32(0);
            prot.WriteI32(opCode);
            if (writeBody != null)
            {
                writeBody(prot);
            }
            return Seal(buf);
        }

        /// <summary>
        /// Reads one frame from the stream and answers its opcode and body; null when the stream
        /// ends between frames. A frame cut short or over MaxFrameSize throws IOException.
        /// </summary>
        public static byte[] Read(Stream stream)
        {
            byte[] head = new byte[4];
            if (!ReadFully(stream, head, true))
            {
                return null;
            }
            int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
            if (length < 4 || length > MaxFrameSize)
            {
                throw new IOException("Bad frame length " + length);
            }
            byte[] frame = new byte[length];
            ReadFully(stream, frame, false);
            return frame;
        }

        /// <summary>
        /// The opcode at the start of a frame that Read answered.
        /// </summary>
        public static int OpCode(byte[] frame)
        {
            return (frame[0] << 24) | (frame[1] << 16) | (frame[2] << 8) | frame[3];
        }

        /// <summary>
        /// A buffer holding a frame that Read answered, positioned at its opcode, as message
        /// handlers take it.
        /// </summary>
        public static TMemoryBufferEx ToBuffer(byte[] frame)
        {
            TMemoryBufferEx buf = new TMemoryBufferEx(frame.Length);
            buf.Write(frame, 0, frame.Length);
            return buf;
        }

        /// <summary>
        /// A protocol reading a control frame's body, after its opcode.
        /// </summary>
        public static TBinaryProtocol BodyReader(byte[] frame)
        {
            TMemoryBufferEx buf = new TMemoryBufferEx(frame.Length - 4);
            buf.Write(frame, 4, frame.Length - 4);
            return new TBinaryProtocol(buf);
        }

        private static byte[] Seal(TMemoryBufferEx buf)
        {
            byte[] frame = new byte[buf.Size];
            Buffer.BlockCopy(buf.GetBuffer(), buf.ReadPos, frame, 0, frame.Length);
            int length = frame.Length - 4;
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            return frame;
        }

        private static bool ReadFully(Stream stream, byte[] buf, bool endAllowed)
        {
            int got = 0;
            while (got < buf.Length)
            {
                int n = stream.Read(buf, got, buf.Length - got);
                if (n <= 0)
                {
                    if (got == 0 && endAllowed)
                    {
                        return false;
                    }
                    throw new IOException("Frame cut short");
                }
                got += n;
            }
            return true;
        }
    }
}
