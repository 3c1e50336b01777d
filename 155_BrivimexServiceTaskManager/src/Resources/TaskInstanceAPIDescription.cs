namespace Brivimex.Service.TaskManager.Resources
{
    /// <summary>
    /// Descriptions of the task instance endpoint and its command; the texts stand in TaskInstanceAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class TaskInstanceAPIDescription
    {
    }
}
