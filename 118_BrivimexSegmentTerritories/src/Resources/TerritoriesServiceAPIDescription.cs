namespace Brivimex.Segment.Territories.Resources
{
    /// <summary>
    /// Descriptions of the TerritoriesServiceAPI endpoint, its commands and events; the texts stand in TerritoriesServiceAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class TerritoriesServiceAPIDescription
    {
    }
}
