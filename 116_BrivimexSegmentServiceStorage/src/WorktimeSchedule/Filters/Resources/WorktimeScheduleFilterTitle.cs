namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Filters.Resources
{
    /// <summary>
    /// Titles of the WorktimeScheduleFilter fields; the texts stand in WorktimeScheduleFilterTitle.resx, embedded under this class's full name.
    /// </summary>
    public class WorktimeScheduleFilterTitle
    {
    }
}
