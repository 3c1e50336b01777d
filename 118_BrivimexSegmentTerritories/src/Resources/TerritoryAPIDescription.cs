namespace Brivimex.Segment.Territories.Resources
{
    /// <summary>
    /// Descriptions of the TerritoryAPI endpoint, its commands, events and states; the texts stand in TerritoryAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class TerritoryAPIDescription
    {
    }
}
