// Stand-in for the Thrift runtime's TBinaryProtocol, written for this project from the game's
// callers; not Apache Thrift's code. It reads and writes the Thrift binary protocol: numbers
// big-endian, a field as its type byte and 16-bit id, a struct ended by a Stop byte, a list as
// its element type and 32-bit count, a map as its key and value types and 32-bit count, strings
// and binaries as a 32-bit length and the bytes (strings in UTF-8).
using System;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    /// <summary>
    /// Turns Thrift values into bytes on a transport and back: every write ends in WriteByte,
    /// WriteBigEndian or a raw transport write, and every read pulls exact counts with ReadAll. One
    /// 8-byte buffer serves all of these calls, and the first byte read is sign-extended, so a
    /// two-byte FF FE reads back as -2. Struct, field, list and map ends write and read nothing. A
    /// negative list, map, string or binary length throws TException before anything is allocated.
    /// </summary>
    public class TBinaryProtocol : TProtocol
    {
        private readonly byte[] buffer = new byte[8];

        public TBinaryProtocol(TTransport trans)
            : base(trans)
        {
        }

        public override void WriteStructBegin(TStruct struc)
        {
        }

        public override void WriteStructEnd()
        {
        }

        public override void WriteFieldBegin(TField field)
        {
            WriteByte((sbyte)field.Type);
            WriteI16(field.ID);
        }

        public override void WriteFieldEnd()
        {
        }

        public override void WriteFieldStop()
        {
            WriteByte((sbyte)TType.Stop);
        }

        public override void WriteMapBegin(TMap map)
        {
            WriteByte((sbyte)map.KeyType);
            WriteByte((sbyte)map.ValueType);
            WriteI32(map.Count);
        }

        public override void WriteMapEnd()
        {
        }

        public override void WriteListBegin(TList list)
        {
            WriteByte((sbyte)list.ElementType);
            WriteI32(list.Count);
        }

        public override void WriteListEnd()
        {
        }

        public override void WriteBool(bool b)
        {
            WriteByte(b ? (sbyte)1 : (sbyte)0);
        }

        public override void WriteByte(sbyte b)
        {
            buffer[0] = (byte)b;
            trans.Write(buffer, 0, 1);
        }

        public override void WriteI16(short i16)
        {
            WriteBigEndian(i16, 2);
        }

        public override void WriteI32(int i32)
        {
            WriteBigEndian(i32, 4);
        }

        public override void WriteI64(long i64)
        {
            WriteBigEndian(i64, 8);
        }

        public override void WriteDouble(double d)
        {
            WriteI64(BitConverter.DoubleToInt64Bits(d));
        }

        public override void WriteString(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            WriteBinary(b, 0, b.Length);
        }

        public override void WriteBinary(byte[] b, int offset, int count)
        {
            WriteI32(count);
            trans.Write(b, offset, count);
        }

        public override TStruct ReadStructBegin()
        {
            return new TStruct();
        }

        public override void ReadStructEnd()
        {
        }

        public override TField ReadFieldBegin()
        {
            TField field = new TField();
            field.Type = (TType)ReadByte();
            if (field.Type != TType.Stop)
            {
                field.ID = ReadI16();
            }
            return field;
        }

        public override void ReadFieldEnd()
        {
        }

        public override TMap ReadMapBegin()
        {
            TType keyType = (TType)ReadByte();
            TType valueType = (TType)ReadByte();
            return new TMap(keyType, valueType, ReadSize());
        }

        public override void ReadMapEnd()
        {
        }

        public override TList ReadListBegin()
        {
            TType elementType = (TType)ReadByte();
            return new TList(elementType, ReadSize());
        }

        public override void ReadListEnd()
        {
        }

        public override bool ReadBool()
        {
            return ReadByte() == 1;
        }

        public override sbyte ReadByte()
        {
            trans.ReadAll(buffer, 0, 1);
            return (sbyte)buffer[0];
        }

        public override short ReadI16()
        {
            return (short)ReadBigEndian(2);
        }

        public override int ReadI32()
        {
            return (int)ReadBigEndian(4);
        }

        public override long ReadI64()
        {
            return ReadBigEndian(8);
        }

        public override double ReadDouble()
        {
            return BitConverter.Int64BitsToDouble(ReadI64());
        }

        public override string ReadString()
        {
            byte[] b = ReadBinary();
            return Encoding.UTF8.GetString(b, 0, b.Length);
        }

        public override byte[] ReadBinary()
        {
            byte[] b = new byte[ReadSize()];
            trans.ReadAll(b, 0, b.Length);
            return b;
        }

        private int ReadSize()
        {
            int size = ReadI32();
            if (size < 0)
            {
                throw new TException("Negative length: " + size);
            }
            return size;
        }

        private void WriteBigEndian(long value, int count)
        {
            for (int i = count - 1; i >= 0; --i)
            {
                buffer[i] = (byte)value;
                value >>= 8;
            }
            trans.Write(buffer, 0, count);
        }

        private long ReadBigEndian(int count)
        {
            trans.ReadAll(buffer, 0, count);
            long value = (sbyte)buffer[0];
            for (int i = 1; i < count; ++i)
            {
                value = (value << 8) | buffer[i];
            }
            return value;
        }
    }
}
