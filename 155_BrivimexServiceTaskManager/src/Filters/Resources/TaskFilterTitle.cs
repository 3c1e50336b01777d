namespace Brivimex.Service.TaskManager.Filters.Resources
{
    /// <summary>
    /// Titles of the TaskFilter fields; the texts stand in TaskFilterTitle.resx, embedded under this class's full name.
    /// </summary>
    public class TaskFilterTitle
    {
    }
}
