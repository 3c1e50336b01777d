/*
 * Describes a fingerprint child device and flattens its identity and address into a settings map
 * that FingerprintDeviceUnit reads back in its constructor; unlike FRDevice, it carries no
 * recognition options.
 */
using System.Collections.Concurrent;
using dralaria.driver.ixdalin.module.api.enums;

namespace dralaria.driver.ixdalin.module.devices.child_devices
{
    public class FingerprintDevice : interfaces.IChildDevice, interfaces.IAdditionalEventInfo, interfaces.IDBChild
    {
        private IDictionary<string, object> _settings = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// ID and DeviceID start at -1 until a caller sets them.
        /// </summary>
        public int ID { get; set; } = -1;
        public int DeviceID { get; set; } = -1;
        public string ChildName { get; set; } = string.Empty;
        public string DeviceSN { get; set; } = string.Empty;
        public string IPAddress { get; set; } = string.Empty;
        public string Uid { get; set; } = string.Empty;
        public DeviceType Type => DeviceType.AX_IXDALIN_Fingerprint;
        public bool IsConnected { get; set; }
        public bool AdditionalEventInfo { get; set; }
        public IDictionary<string, object> Settings
        {
            get
            {
                // Clearing first keeps Add from throwing when Settings is read more than once; the
                // returned map is the shared backing instance.
                _settings.Clear();
                _settings.Add("address", IPAddress);
                // ID is stored under "ixdalin_id"; FingerprintDeviceUnit reads the same keys back,
                // so names must match there.
                _settings.Add("ixdalin_id", ID);
                _settings.Add("deviceid", DeviceID);
                _settings.Add("childname", ChildName);
                _settings.Add("serial", DeviceSN);
                // Uid, IsConnected and Type are not written, so a unit built from this map
                // receives its uid separately as a constructor argument.
                _settings.Add("additional_event_info", AdditionalEventInfo);
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }
    }
}
