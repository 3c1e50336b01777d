namespace Brivimex.Segment.Service.Storage.LogicalDevice.Filters.Resources
{
    /// <summary>
    /// Titles of the LogicalDeviceFilter fields; the texts stand in LogicalDeviceFilterTitle.resx, embedded under this class's full name.
    /// </summary>
    public class LogicalDeviceFilterTitle
    {
    }
}
