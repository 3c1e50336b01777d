/*
 * A collection of SsdpDevice with settable async handlers for additions and removals, plus lookups
 * of devices, services and icons by ID or by device type.
 */
using System.Collections.Generic;

namespace Brivimex.SSDP
{
    public interface ISsdpDeviceCollection : ICollection<SsdpDevice>
    {
        AsyncEventHandler<SsdpDevice> DeviceAdded { get; set; }
        AsyncEventHandler<SsdpDevice> DeviceRemoved { get; set; }
        SsdpDevice GetDeviceByID(string deviceID);
        IList<SsdpDevice> GetDevicesByDeviceType(string deviceType);
        IList<SsdpDeviceService> GetServicesByServiceID(string serviceID);
        SsdpDeviceIcon GetIconByID(string iconID);
    }
}
