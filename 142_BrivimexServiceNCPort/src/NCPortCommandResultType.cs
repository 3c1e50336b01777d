/*
 * Per-command outcome serialized by EnumMember strings; Undefined is first, thus the default
 * value.
 */
using System.Runtime.Serialization; 

namespace Brivimex.Service.NCPort
{
    public enum NCPortCommandResultType
    {
        [EnumMember(Value = "undefined")]
        Undefined,

        [EnumMember(Value = "ok")]
        Ok,

        [EnumMember(Value = "failure")]
        Failure,
    }
}
