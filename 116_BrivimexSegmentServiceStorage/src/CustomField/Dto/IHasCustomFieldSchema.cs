using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto
{
    /// <summary>
    /// Интерфейс ДТО, содержащего пользовательские поля.
    /// </summary>
    public interface IHasCustomFieldSchema
    {
        /// <summary>
        /// Схема пользовательских полей.
        /// </summary>
        JObject CustomFieldsSchema { get; set; }
    }
}
