// Stand-in for the Thrift runtime's TException, written for this project from the game's callers;
// not Apache Thrift's code. The transport and the protocol throw it on data they cannot read.
using System;

namespace Thrift
{
    public class TException : Exception
    {
        public TException(string message)
            : base(message)
        {
        }
    }
}
