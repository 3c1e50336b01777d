/*
 * Holds the connection parameters of the top-level IXDALIN system and the child devices attached
 * to it, and exposes those parameters as a key/value settings map.
 */
using System.Collections.Concurrent;

namespace dralaria.driver.ixdalin.module.devices
{
    public class RootDevice
    {
        private IDictionary<string, object> _settings = new ConcurrentDictionary<string, object>();

        public List<dralaria.driver.ixdalin.module.devices.interfaces.IChildDevice> Childs { get; set; } = [];

        public RootDevice(string address, int port, string login, string password, string uid)
        {
            Address = address;
            Port = port;
            Login = login;
            Password = password;
            Uid = uid;
        }
        public string DeviceType => "IXDALIN_SYSTEM";

        public string Address { get; set; }
        public int Port { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Uid { get; set; }

        public IDictionary<string, object> Settings
        {
            get
            {
                // The map is cleared before refilling because Add throws on an existing key; each
                // read returns the backing instance, so a caller holding an earlier result sees it
                // cleared and refilled.
                _settings.Clear();
                _settings.Add("address", Address);
                _settings.Add("port", Port);
                _settings.Add("login", Login);
                // A null or blank password, such as "  ", is stored as an empty string; Uid is not
                // put in the map.
                _settings.Add("password", string.IsNullOrWhiteSpace(Password) ? string.Empty : Password);
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }
    }
}
