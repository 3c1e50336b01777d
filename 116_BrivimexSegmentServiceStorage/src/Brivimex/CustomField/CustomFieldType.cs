using System.Runtime.Serialization;

namespace Brivimex.CustomField
{
    /// <summary>
    /// Type of a custom field, named by the field DTOs, filters and the types query.
    /// </summary>
    public enum CustomFieldType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,
    }
}
