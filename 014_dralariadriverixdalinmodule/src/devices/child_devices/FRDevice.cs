/*
 * Describes an FR child device of the IXDALIN system and flattens its identity, address and
 * recognition options into a settings map whose keys FRDeviceUnit reads back in its constructor.
 */
using System.Collections.Concurrent;

namespace dralaria.driver.ixdalin.module.devices.child_devices
{
    public class FRDevice : interfaces.IChildDevice, interfaces.IAdditionalEventInfo, interfaces.IDBChild
    {
        private IDictionary<string, object> _settings = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// ID and DeviceID start at -1 until a caller assigns them, whereas FRDeviceUnit fills them
        /// from settings as it is constructed.
        /// </summary>
        public int ID { get; set; } = -1;
        public int DeviceID { get; set; } = -1;
        public string ChildName { get; set; } = string.Empty;
        public string DeviceSN { get; set; } = string.Empty;
        public string IPAddress { get; set; } = string.Empty;
        public string Uid { get; set; } = string.Empty;
        public api.enums.DeviceType Type => api.enums.DeviceType.AX_IXDALIN_FR;
        public bool IsConnected { get; set; }
        public bool RecognitionModeEnabled { get; set; }
        public int RecognitionMode { get; set; }
        public bool AdditionalEventInfo { get; set; }
        public IDictionary<string, object> Settings
        {
            get
            {
                // Clearing first keeps Add from throwing on repeated reads; Uid, IsConnected and
                // Type are not written, so they do not travel through the map.
                _settings.Clear();
                _settings.Add("address", IPAddress);
                _settings.Add("ixdalin_id", ID);
                _settings.Add("deviceid", DeviceID);
                _settings.Add("childname", ChildName);
                _settings.Add("serial", DeviceSN);
                _settings.Add("recognition_mode", RecognitionMode);
                _settings.Add("recognition_mode_enabled", RecognitionModeEnabled);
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
