// Stand-in for the Thrift runtime's field, struct, list and map headers, written for this project
// from the game's callers; not Apache Thrift's code.
namespace Thrift.Protocol
{
    public struct TField
    {
        public string Name { get; set; }
        public TType Type { get; set; }
        public short ID { get; set; }
    }

    public struct TStruct
    {
        public TStruct(string name)
            : this()
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public struct TList
    {
        public TList(TType elementType, int count)
            : this()
        {
            ElementType = elementType;
            Count = count;
        }

        public TType ElementType { get; set; }
        public int Count { get; set; }
    }

    public struct TMap
    {
        public TMap(TType keyType, TType valueType, int count)
            : this()
        {
            KeyType = keyType;
            ValueType = valueType;
            Count = count;
        }

        public TType KeyType { get; set; }
        public TType ValueType { get; set; }
        public int Count { get; set; }
    }
}
