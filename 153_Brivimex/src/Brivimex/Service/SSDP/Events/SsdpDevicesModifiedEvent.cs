namespace Brivimex.Service.SSDP.Events
{
    /// <summary>
    /// The changes made to the service's stored devices.
    /// </summary>
    [Name("ssdp_devices_modified")]
    public class SsdpDevicesModifiedEvent : EntityModifications<Brivimex.SSDP.SsdpDevice>
    {
    }
}
