namespace Brivimex.Service.TaskManager.Resources
{
    /// <summary>
    /// Titles of the task endpoint and its commands and events; the texts stand in TaskAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class TaskAPITitle
    {
    }
}
