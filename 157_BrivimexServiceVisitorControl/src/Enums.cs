/*
 * Enumerations of request categories and request states, where EnumMember gives each member the
 * lowercase string it takes when serialized by name.
 */
using System.Runtime.Serialization;
using Brivimex.Service.VisitorControl.Resources;

namespace Brivimex.Service.VisitorControl
{
    public enum CategoryType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        [EnumMember(Value = "visitor_control")]
        [TitleLocalized(typeof(CategoryTypeTitle))]
        VisitorControl = 1
    }

    /// <summary>
    /// Created is 0, so a RequestStateType that is never assigned reads as Created.
    /// </summary>
    public enum RequestStateType
    {
        [EnumMember(Value = "created")]
        [TitleLocalized(typeof(RequestStateTypeTitle))]
        Created = 0,
        
        [EnumMember(Value = "activated")]
        [TitleLocalized(typeof(RequestStateTypeTitle))]
        Activated = 1,
        
        [EnumMember(Value = "completed")]
        [TitleLocalized(typeof(RequestStateTypeTitle))]
        Completed = 2
    }
}
