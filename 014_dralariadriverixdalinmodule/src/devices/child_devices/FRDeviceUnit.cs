/*
 * Rebuilds an FR child device as a unit from a stored settings map, reading the same keys
 * FRDevice.Settings writes.
 */
#region

using dralaria.driver.ixdalin.module.devices.interfaces;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

#endregion

namespace dralaria.driver.ixdalin.module.devices.child_devices
{
    public class FRDeviceUnit : IxrarenUnit, IAdditionalEventInfo, IDBChild
    {
        public int ID { get; set; } = -1;
        public int DeviceID { get; set; } = -1;
        public string ChildName { get; set; } = string.Empty;
        public string DeviceSN { get; set; } = string.Empty;
        public string IPAddress { get; set; } = string.Empty;
        public bool RecognitionModeEnabled { get; set; }
        public int RecognitionMode { get; set; }
        public bool AdditionalEventInfo { get; set; }

        /// <summary>
        /// The base constructor gets the full settings first; the body then assigns every property
        /// from settings, so the -1 initializers of ID and DeviceID never survive construction.
        /// </summary>
        public FRDeviceUnit(string uid, string internalType, string name, primitives.consts.UnitType type, ISettings settings)
        : base(uid, internalType, name, type, settings)
        {
            IPAddress = settings.Get("address", "");
            ID = settings.Get<int>("ixdalin_id", 0);
            DeviceID = settings.Get<int>("deviceid", 0);
            ChildName = settings.Get("childname", "");
            DeviceSN = settings.Get("serial", "");
            // RecognitionMode is read whatever RecognitionModeEnabled holds; the two are kept
            // separately, as stored.
            RecognitionMode = settings.Get<int>("recognition_mode", 0);
            RecognitionModeEnabled = settings.Get<bool>("recognition_mode_enabled", false);
            AdditionalEventInfo = settings.Get<bool>("additional_event_info", false);
        }
    }
}
