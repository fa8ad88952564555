// Stand-in for the Thrift runtime's TBase and TAbstractBase, written for this project from the
// game's callers; not Apache Thrift's code. Generated structs read and write themselves.
namespace Thrift.Protocol
{
    public interface TAbstractBase
    {
        void Write(TProtocol oprot);
    }

    public interface TBase : TAbstractBase
    {
        void Read(TProtocol iprot);
    }
}
