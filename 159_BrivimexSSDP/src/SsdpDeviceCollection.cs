/*
 * A thread-safe list of the devices a server advertises. Each mutation takes the list's lock and
 * then fires DeviceAdded or DeviceRemoved outside that lock. Enumeration and all lookups work on a
 * snapshot copy, so they never hold the lock while the caller iterates.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.SSDP
{
    /// <summary>
    /// Devices a server advertises, kept in the order they were added; the handlers run after a
    /// device is added or removed.
    /// </summary>
    public class SsdpDeviceCollection : ISsdpDeviceCollection
    {
        /// <summary>
        /// Also serves as the lock object for every access.
        /// </summary>
        private readonly List<SsdpDevice> _devices = new List<SsdpDevice>();

        public AsyncEventHandler<SsdpDevice> DeviceAdded { get; set; }
        public AsyncEventHandler<SsdpDevice> DeviceRemoved { get; set; }

        public int Count { get { lock (_devices) return _devices.Count; } }
        public bool IsReadOnly => false;

        public void Add(SsdpDevice item)
        {
            lock (_devices) _devices.Add(item);
            // The handler runs after the lock is released and its returned task is not awaited, so
            // Add returns without waiting for the handler. Adding the same device twice stores it
            // twice and fires the handler twice.
            DeviceAdded?.Invoke(this, item);
        }

        public bool Remove(SsdpDevice item)
        {
            bool removed;
            lock (_devices) removed = _devices.Remove(item);
            // Only a device that was actually removed fires the handler; removing an unknown
            // device returns false and fires nothing.
            if (removed) DeviceRemoved?.Invoke(this, item);
            return removed;
        }

        public void Clear()
        {
            // Removes the devices one at a time from a snapshot, so DeviceRemoved fires once per
            // device, which clearing the list directly would skip.
            foreach (var device in this.ToList()) Remove(device);
        }

        public bool Contains(SsdpDevice item) { lock (_devices) return _devices.Contains(item); }

        public void CopyTo(SsdpDevice[] array, int arrayIndex) { lock (_devices) _devices.CopyTo(array, arrayIndex); }

        /// <summary>
        /// Returns an enumerator over a copy, so devices added or removed during iteration do not
        /// disturb it and are not seen by it.
        /// </summary>
        public IEnumerator<SsdpDevice> GetEnumerator() { lock (_devices) return _devices.ToList().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Returns the earliest added match, or null when no device has the ID.
        /// </summary>
        public SsdpDevice GetDeviceByID(string deviceID) => this.FirstOrDefault(device => device.ID == deviceID);

        public IList<SsdpDevice> GetDevicesByDeviceType(string deviceType) => this.Where(device => device.DeviceType == deviceType).ToList();

        /// <summary>
        /// Gathers matching services across all devices, so one service ID may yield several
        /// services.
        /// </summary>
        public IList<SsdpDeviceService> GetServicesByServiceID(string serviceID) => this.SelectMany(device => device.Services).Where(service => service.ServiceID == serviceID).ToList();

        /// <summary>
        /// An icon is known by the URL it is served under.
        /// </summary>
        public SsdpDeviceIcon GetIconByID(string iconID) => this.SelectMany(device => device.Icons).FirstOrDefault(icon => icon.Url == iconID);
    }
}
