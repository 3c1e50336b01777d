/*
 * Groups BACnet devices by client. BacnetDeviceLine pairs one BacnetClient with a list of
 * BACnetPropDevice entries, and each entry holds its address, instance number, name and a list of
 * property descriptions.
 */
using System.IO.BACnet;

namespace dralaria.driver.bacnet.module.devices
{
    public class BACnetPropDevice
    {
        /// <summary>
        /// The pair's key is taken as the device address and its value as the instance number.
        /// </summary>
        public BACnetPropDevice(string parentUid, KeyValuePair<BacnetAddress, long> bacnetDev, string name)
        {
            ParentUid = parentUid;
            BacnetAddress = bacnetDev.Key;
            DeviceID = bacnetDev.Value;
            BacnetDeviceName = name;
            Properties = new List<BACnetPropDeviceProperty>();
        }

        /// <summary>
        /// Two entries are equal when ParentUid and DeviceID match; address, name and properties
        /// are ignored. GetHashCode combines the same two fields, so hashed collections agree with
        /// Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            var c = obj as BACnetPropDevice;
            if (c == null) return false;

            if (ParentUid == c?.ParentUid && DeviceID == c?.DeviceID)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(ParentUid, DeviceID);
        }

        public BacnetObjectId GetObjectId()
        {
            return new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, (uint)DeviceID);
        }

        #region fields
        public string ParentUid { get; set; }
        public BacnetAddress BacnetAddress { get; set; }
        public string BacnetDeviceName { get; set; }
        public long DeviceID { get; set; }
        public List<BACnetPropDeviceProperty> Properties { get; set; }

        #endregion
    }

    public class BacnetDeviceLine
    {
        public BacnetClient Line;
        public List<BACnetPropDevice> Devices = new List<BACnetPropDevice>();

        public BacnetDeviceLine(BacnetClient comm)
        {
            Line = comm;
        }
    }
}
