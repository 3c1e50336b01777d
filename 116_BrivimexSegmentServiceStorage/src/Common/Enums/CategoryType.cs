using System.Runtime.Serialization;
using Brivimex.Segment.Service.Storage.Common.Resources;

namespace Brivimex.Segment.Service.Storage.Common.Enums
{
    /// <summary>
    /// Тип категории.
    /// </summary>
    public enum CategoryType
    {
        /// <summary>
        /// Не определено.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Сервер.
        /// </summary>
        [TitleLocalized(typeof(CategoryTypeTitle))]
        [EnumMember(Value = "server")]
        Server = 1,
    }
}
