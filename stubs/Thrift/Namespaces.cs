// Stand-in, written for this project; not Apache Thrift's code. The generated files import
// Thrift.Collections and Thrift.Processor but use none of their types; a namespace exists only
// through a type, so each holds one that nothing outside this assembly can see.
namespace Thrift.Collections
{
    internal static class NamespaceMarker
    {
    }
}

namespace Thrift.Processor
{
    internal static class NamespaceMarker
    {
    }
}
