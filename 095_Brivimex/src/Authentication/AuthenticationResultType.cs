/*
 * Lists the outcomes of an authentication attempt. Unknown is 0 and the default, and no member
 * carries a localized title.
 */
using System.Runtime.Serialization;

namespace Brivimex.Authentication
{
    public enum AuthenticationResultType
    {
        [EnumMember(Value = "unknown")]
        Unknown = 0,

        [EnumMember(Value = "allowed")]
        Allowed = 1,

        [EnumMember(Value = "denied")]
        Denied = 2,

        [EnumMember(Value = "error")]
        Error = 3
    }
}
