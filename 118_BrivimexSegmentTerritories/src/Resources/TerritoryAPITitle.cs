namespace Brivimex.Segment.Territories.Resources
{
    /// <summary>
    /// Titles of the TerritoryAPI endpoint, its commands, events and states; the texts stand in TerritoryAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class TerritoryAPITitle
    {
    }
}
