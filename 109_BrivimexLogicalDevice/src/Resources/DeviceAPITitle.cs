namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Titles of DeviceAPI and its items; the texts stand in DeviceAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class DeviceAPITitle
    {
    }
}
