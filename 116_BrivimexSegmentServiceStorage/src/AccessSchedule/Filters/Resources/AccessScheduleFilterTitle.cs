namespace Brivimex.Segment.Service.Storage.AccessSchedule.Filters.Resources
{
    /// <summary>
    /// Titles of the AccessScheduleFilter fields; the texts stand in AccessScheduleFilterTitle.resx, embedded under this class's full name.
    /// </summary>
    public class AccessScheduleFilterTitle
    {
    }
}
