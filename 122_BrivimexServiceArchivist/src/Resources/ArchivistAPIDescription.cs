namespace Brivimex.Service.Archivist.Resources
{
    /// <summary>
    /// Descriptions of the archivist API; the texts stand in ArchivistAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class ArchivistAPIDescription
    {
    }
}
