namespace Brivimex.Segment.Service.Storage.Identifier.Filters.Resources
{
    /// <summary>
    /// Titles of the IdentifierFilter fields; the texts stand in IdentifierFilterTitle.resx, embedded under this class's full name.
    /// </summary>
    public class IdentifierFilterTitle
    {
    }
}
