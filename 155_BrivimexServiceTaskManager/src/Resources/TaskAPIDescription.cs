namespace Brivimex.Service.TaskManager.Resources
{
    /// <summary>
    /// Descriptions of the task endpoint and its commands and events; the texts stand in TaskAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class TaskAPIDescription
    {
    }
}
