namespace Brivimex.Service.Archivist.Resources
{
    /// <summary>
    /// Titles of the archivist API; the texts stand in ArchivistAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class ArchivistAPITitle
    {
    }
}
