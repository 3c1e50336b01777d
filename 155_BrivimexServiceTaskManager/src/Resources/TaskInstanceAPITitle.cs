namespace Brivimex.Service.TaskManager.Resources
{
    /// <summary>
    /// Titles of the task instance endpoint and its command; the texts stand in TaskInstanceAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class TaskInstanceAPITitle
    {
    }
}
