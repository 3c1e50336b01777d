namespace Brivimex.Segment.Territories.Resources
{
    /// <summary>
    /// Titles of the TerritoryEventType values; the texts stand in TerritoryEventTypeTitle.resx, embedded under this class's full name.
    /// </summary>
    public class TerritoryEventTypeTitle
    {
    }
}
