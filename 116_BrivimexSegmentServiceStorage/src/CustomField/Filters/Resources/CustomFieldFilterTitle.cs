namespace Brivimex.Segment.Service.Storage.CustomField.Filters.Resources
{
    /// <summary>
    /// Titles of the CustomFieldFilter fields; the texts stand in CustomFieldFilterTitle.resx, embedded under this class's full name.
    /// </summary>
    public class CustomFieldFilterTitle
    {
    }
}
