using System;
using Thrift.Protocol;

namespace GameCommon.Serialize
{
    /// <summary>
    /// Writes and reads the parameters of a call by name (SceneRpcCallCG/GC's parameters_data_):
    /// an i32 count, then each value as a type tag byte and the value in TBinaryProtocol's form.
    /// The kinds and tags: sbyte 1, byte 2, short 3, int 4, long 5, bool 6, double 7, string 8,
    /// VarParamList 9 (an i32 count, then its values the same way). A value reads back boxed as
    /// the kind it was written, so a handler casts it to the same type.
    /// </summary>
    public static class VarParam
    {
        public const sbyte TYPE_SBYTE = 1;
        public const sbyte TYPE_BYTE = 2;
        public const sbyte TYPE_SHORT = 3;
        public const sbyte TYPE_INT = 4;
        public const sbyte TYPE_LONG = 5;
        public const sbyte TYPE_BOOL = 6;
        public const sbyte TYPE_DOUBLE = 7;
        public const sbyte TYPE_STRING = 8;
        public const sbyte TYPE_LIST = 9;

        /// <summary>
        /// Writes the values; a null array is written as an empty one. Throws ArgumentException for a
        /// null value or one of another kind.
        /// </summary>
        public static void WriteArray(object[] parameters, TProtocol prot)
        {
            if (parameters == null)
            {
                prot.WriteI32(0);
                return;
            }
            prot.WriteI32(parameters.Length);
            for (int i = 0; i < parameters.Length; ++i)
            {
                Write(parameters[i], prot);
            }
        }

        /// <summary>
        /// Reads what WriteArray wrote. Throws InvalidOperationException on an unknown tag.
        /// </summary>
        public static object[] ReadArray(TProtocol prot)
        {
            object[] parameters = new object[prot.ReadI32()];
            for (int i = 0; i < parameters.Length; ++i)
            {
                parameters[i] = Read(prot);
            }
            return parameters;
        }

        public static void Write(object value, TProtocol prot)
        {
            if (value is sbyte)
            {
                prot.WriteByte(TYPE_SBYTE);
                prot.WriteByte((sbyte)value);
            }
            else if (value is byte)
            {
                prot.WriteByte(TYPE_BYTE);
                prot.WriteByte(unchecked((sbyte)(byte)value));
            }
            else if (value is short)
            {
                prot.WriteByte(TYPE_SHORT);
                prot.WriteI16((short)value);
            }
            else if (value is int)
            {
                prot.WriteByte(TYPE_INT);
                prot.WriteI32((int)value);
            }
            else if (value is long)
            {
                prot.WriteByte(TYPE_LONG);
                prot.WriteI64((long)value);
            }
            else if (value is bool)
            {
                prot.WriteByte(TYPE_BOOL);
                prot.WriteBool((bool)value);
            }
            else if (value is double || value is float)
            {
                prot.WriteByte(TYPE_DOUBLE);
                prot.WriteDouble(Convert.ToDouble(value));
            }
            else if (value is string)
            {
                prot.WriteByte(TYPE_STRING);
                prot.WriteString((string)value);
            }
            else if (value is VarParamList)
            {
                VarParamList list = (VarParamList)value;
                prot.WriteByte(TYPE_LIST);
                prot.WriteI32(list.Count);
                for (int i = 0; i < list.Count; ++i)
                {
                    Write(list[i], prot);
                }
            }
            else
            {
                throw new ArgumentException("VarParam can't write " + (value == null ? "null" : value.GetType().Name));
            }
        }

        public static object Read(TProtocol prot)
        {
            sbyte tag = prot.ReadByte();
            switch (tag)
            {
                case TYPE_SBYTE:
                    return prot.ReadByte();
                case TYPE_BYTE:
                    return unchecked((byte)prot.ReadByte());
                case TYPE_SHORT:
                    return prot.ReadI16();
                case TYPE_INT:
                    return prot.ReadI32();
                case TYPE_LONG:
                    return prot.ReadI64();
                case TYPE_BOOL:
                    return prot.ReadBool();
                case TYPE_DOUBLE:
                    return prot.ReadDouble();
                case TYPE_STRING:
                    return prot.ReadString();
                case TYPE_LIST:
                    int count = prot.ReadI32();
                    VarParamList list = new VarParamList();
                    for (int i = 0; i < count; ++i)
                    {
                        list.Add(Read(prot));
                    }
                    return list;
                default:
                    throw new InvalidOperationException("Unknown VarParam tag " + tag);
            }
        }
    }
}
