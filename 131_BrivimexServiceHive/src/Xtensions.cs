using Brivimex.API;
using System.Diagnostics.CodeAnalysis;
using Brivimex.Hive;

namespace Brivimex.Service.Hive
{
    ///<summary> Extension methods. </summary>
    public static class Xtensions
    {
        ///<summary> Converts to register result. </summary>
        ///<param name="this"> The @this to act on. </param>
        ///<returns> @this as a NodeRegisterResultType. </returns>
        public static NodeRegisterResultType ToNodeRegisterResultType(this NodeProbeResultType @this)
        {
            // Every probe outcome with a same-named register outcome maps one to one. Any other
            // value falls to Undefined instead of throwing, including probe values added later, so
            // each new probe outcome needs its own arm here.
            return @this switch
            {
                NodeProbeResultType.Success         => NodeRegisterResultType.Success,
                NodeProbeResultType.Unreachable     => NodeRegisterResultType.Unreachable,
                NodeProbeResultType.BadCredentials  => NodeRegisterResultType.BadCredentials,
                NodeProbeResultType.NotBrivimexNode   => NodeRegisterResultType.NotBrivimexNode,
                NodeProbeResultType.UnexpectedError => NodeRegisterResultType.UnexpectedError,
                _                                   => NodeRegisterResultType.Undefined,
            };
        }
    }
}
