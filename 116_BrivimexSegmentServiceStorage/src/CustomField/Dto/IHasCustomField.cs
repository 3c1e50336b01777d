namespace Brivimex.Segment.Service.Storage.CustomField.Dto
{
    /// <summary>
    /// Интерфейс ДТО, содержащего пользовательские поля.
    /// </summary>
    public interface IHasCustomField
    {
        /// <summary>
        /// Пользовательские поля.
        /// </summary>
        CustomFieldsValueDto CustomFields { get; set; }
    }
}
