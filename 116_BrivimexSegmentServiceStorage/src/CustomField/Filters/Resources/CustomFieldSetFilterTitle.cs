namespace Brivimex.Segment.Service.Storage.CustomField.Filters.Resources
{
    /// <summary>
    /// Titles of the CustomFieldSetFilter fields; the texts stand in CustomFieldSetFilterTitle.resx, embedded under this class's full name.
    /// </summary>
    public class CustomFieldSetFilterTitle
    {
    }
}
