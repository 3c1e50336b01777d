namespace Brivimex.AccessControl.Resources
{
    /// <summary>
    /// Titles of the access-control CategoryType values; the texts stand in CategoryTypeTitle.resx, embedded under this class's full name.
    /// </summary>
    public class CategoryTypeTitle
    {
    }
}
