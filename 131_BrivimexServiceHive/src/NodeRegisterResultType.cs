/*
 * The outcome codes for registering a node, with wire strings given by EnumMember.
 */
using System.Runtime.Serialization;

namespace Brivimex.Service.Hive
{
    public enum NodeRegisterResultType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,
        /// <summary>
        /// Here AlreadyRegistered is 1 and Success is 2, while in NodeProbeResultType Success is 1.
        /// A plain numeric cast between the two enums would turn a probe's Success into
        /// AlreadyRegistered.
        /// </summary>
        [EnumMember(Value = "already_registered")]
        AlreadyRegistered,
        [EnumMember(Value = "success")]
        Success,
        [EnumMember(Value = "unreachable")]
        Unreachable,
        [EnumMember(Value = "bad_credentials")]
        BadCredentials,
        [EnumMember(Value = "not_a_brivimex_node")]
        NotBrivimexNode,
        [EnumMember(Value = "not_supported")]
        NotSupported,
        [EnumMember(Value = "unexpected_error")]
        UnexpectedError
    }
}
