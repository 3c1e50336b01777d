/*
 * Gives the outcome of an access check: Allowed or Denied. Undefined is the zero default.
 */
using System.Runtime.Serialization;
using Brivimex.AccessControl;

namespace Brivimex.AccessControl
{
    public enum IdentifierAccessCheckResultType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,
        [EnumMember(Value = "allowed")]
        Allowed = 1,
        [EnumMember(Value = "denied")]
        Denied = 2,
    }
}
