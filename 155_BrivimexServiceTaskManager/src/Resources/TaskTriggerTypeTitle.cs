namespace Brivimex.Service.TaskManager.Resources
{
    /// <summary>
    /// Titles of the TaskTriggerType values; the texts stand in TaskTriggerTypeTitle.resx, embedded under this class's full name.
    /// </summary>
    public class TaskTriggerTypeTitle
    {
    }
}
