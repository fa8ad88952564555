using System.Collections.Generic;

namespace GameCommon.Serialize
{
    /// <summary>
    /// A list of RPC parameter values, itself one parameter: VarParam writes it as its count,
    /// then each value with its type tag, and reads it back as a VarParamList. Its values are of
    /// the kinds VarParam takes, lists included.
    /// </summary>
    public class VarParamList : List<object>
    {
        public VarParamList()
        {
        }
    }
}
