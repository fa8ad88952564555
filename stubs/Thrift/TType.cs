// Stand-in for the Thrift runtime's TType, written for this project from the game's callers; not
// Apache Thrift's code. The numbers are the type codes of the Thrift binary protocol.
namespace Thrift.Protocol
{
    public enum TType : byte
    {
        Stop = 0,
        Bool = 2,
        Byte = 3,
        Double = 4,
        I16 = 6,
        I32 = 8,
        I64 = 10,
        String = 11,
        Struct = 12,
        Map = 13,
        List = 15,
    }
}
