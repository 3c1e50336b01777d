/*
 * The outcome codes for probing a node. The EnumMember values give the wire strings when the enum
 * is written as text.
 */
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Brivimex.Service.Hive
{
    public enum NodeProbeResultType
    {
        /// <summary>
        /// A field that was never set holds zero, so it reads as Undefined. The members after it
        /// are numbered 1 to 5 in the order written.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,
        [EnumMember(Value = "success")]
        Success,
        [EnumMember(Value = "unreachable")]
        Unreachable,
        [EnumMember(Value = "bad_credentials")]
        BadCredentials,
        /// <summary>
        /// The device answered but is not a Brivimex node.
        /// </summary>
        [EnumMember(Value = "not_a_brivimex_node")]
        NotBrivimexNode,
        [EnumMember(Value = "unexpected_error")]
        UnexpectedError
    }
}
