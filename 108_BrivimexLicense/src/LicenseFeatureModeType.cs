/*
 * Lists the ways a license feature can be expressed, each serializing to the snake_case string in
 * its EnumMember attribute, with Undefined as the zero default.
 */
using System.Runtime.Serialization;

namespace Brivimex.License
{
    public enum LicenseFeatureModeType
    {
        [EnumMember(Value = "undefined")]
        Undefined,
        [EnumMember(Value = "scalar_value")]
        ScalarValue,
        [EnumMember(Value = "availability")]
        Availability,
        [EnumMember(Value = "expiration")]
        Expiration,
        [EnumMember(Value = "quantity_limit")]
        QuantityLimit
    }
}
