namespace Brivimex.Segment.Territories.Resources
{
    /// <summary>
    /// Titles of the TerritoriesServiceAPI endpoint, its commands and events; the texts stand in TerritoriesServiceAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class TerritoriesServiceAPITitle
    {
    }
}
