namespace Brivimex.Service.TaskManager.Resources
{
    /// <summary>
    /// Messages of the task trigger checks; the texts stand in TaskManagerValidationErrors.resx, embedded under this class's full name.
    /// </summary>
    internal class TaskManagerValidationErrors
    {
        private static readonly global::System.Resources.ResourceManager ResourceManager = new("Brivimex.Service.TaskManager.Resources.TaskManagerValidationErrors", typeof(TaskManagerValidationErrors).Assembly);

        internal static string TriggerTypeUnknown => ResourceManager.GetString(nameof(TriggerTypeUnknown));

        internal static string TriggerIsEmptyParameters => ResourceManager.GetString(nameof(TriggerIsEmptyParameters));

        internal static string PeriodicRuleIsEmpty => ResourceManager.GetString(nameof(PeriodicRuleIsEmpty));
    }
}
