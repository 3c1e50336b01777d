namespace Brivimex.Segment.Service.Storage.Common.Resources
{
    /// <summary>
    /// Titles of the CategoryType values; the texts stand in CategoryTypeTitle.resx, embedded under this class's full name.
    /// </summary>
    public class CategoryTypeTitle
    {
    }
}
