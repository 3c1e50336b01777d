namespace Brivimex.Service.TaskManager.Resources
{
    /// <summary>
    /// Titles of the TaskEventReasonType values; the texts stand in TaskEventReasonTypeTitle.resx, embedded under this class's full name.
    /// </summary>
    public class TaskEventReasonTypeTitle
    {
    }
}
