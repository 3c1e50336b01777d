namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Descriptions of DeviceAPI and its items; the texts stand in DeviceAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class DeviceAPIDescription
    {
    }
}
