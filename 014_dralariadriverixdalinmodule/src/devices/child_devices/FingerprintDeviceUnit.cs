/*
 * Rebuilds a fingerprint child device as a unit from a stored settings map, using the same keys
 * FingerprintDevice.Settings writes.
 */
#region

using dralaria.driver.ixdalin.module.devices.interfaces;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

#endregion

namespace dralaria.driver.ixdalin.module.devices.child_devices
{
    public class FingerprintDeviceUnit : IxrarenUnit, IAdditionalEventInfo, IDBChild
    {
        /// <summary>
        /// Property initializers run before the base constructor, and the body then overwrites
        /// every property from settings, so the -1 defaults below never survive construction; uid
        /// arrives as a parameter, not from the map.
        /// </summary>
        public FingerprintDeviceUnit(string uid, string internalType, string name, primitives.consts.UnitType type, ISettings settings)
        : base(uid, internalType, name, type, settings)
        {
            IPAddress = settings.Get("address", "");
            ID = settings.Get<int>("ixdalin_id", 0);
            DeviceID = settings.Get<int>("deviceid", 0);
            ChildName = settings.Get("childname", "");
            DeviceSN = settings.Get("serial", "");
            AdditionalEventInfo = settings.Get<bool>("additional_event_info", false);
        }

        public int ID { get; set; } = -1;
        public int DeviceID { get; set; } = -1;
        public string ChildName { get; set; } = string.Empty;
        public string DeviceSN { get; set; } = string.Empty;
        public string IPAddress { get; set; } = string.Empty;
        public bool AdditionalEventInfo { get; set; }
    }
}
