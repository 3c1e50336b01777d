/*
 * Models the root of the device tree and is the one place where state changes leave it: every
 * change forwarded by a descendant, and its own, is raised through the StateChanged event with the
 * originating device as argument. It holds the connection and polling settings read from its unit,
 * and setting IsConnected cascades to every controller, door and reader below. ReloadState walks
 * the tree depth-first so each device can publish a state it has not yet reported.
 */
using dralaria.driver.vauban_verso.module.impl.Enums;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.extension;

namespace dralaria.driver.vauban_verso.module.impl.Entities
{
    internal class Server : DeviceBase
    {
        private bool _authorized = false;

        private ServerStateEnum _currentState = ServerStateEnum.UNKNOWN;
        private ServerStateEnum _previousState = ServerStateEnum.EMPTY_STARTUP;

        public string Path { get; set; }
        public int SecurityLevel { get; set; }
        public int AuthenticationTimeInSeconds { get; set; }
        public int EventPollingTimeInSeconds { get; set; }
        public int StatePollingTimeInMilliSeconds { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string CustomNamesFormat { get; set; }
        public bool UpdateNames { get; set; }

        public List<Controller> Controllers { get; set; } = new();
        /// <summary>
        /// Raises PropertyChanged and a re-evaluation, but the evaluated state depends only on
        /// IsConnected, so a change here publishes a state only if none has been published yet.
        /// </summary>
        public bool Authorized
        {
            get => _authorized;
            set
            {
                if (_authorized != value)
                {
                    _authorized = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Subscribers receive the device whose state changed, not necessarily the server.
        /// </summary>
        public event Action<DeviceBase> StateChanged;

        public Server(DeviceBase? parent = null, string type = "VAUBAN_SERVER") : base(parent, type)
        {
        }

        /// <summary>
        /// Ends the upward chain without consulting IsEnabledInOne, so the server's own flag never
        /// suppresses the event.
        /// </summary>
        protected override void NotifyStateChangeUpwards(DeviceBase sender)
        {
            StateChanged?.Invoke(sender);
        }

        protected override void OnStateChanged()
        {
            // Only the connection flag decides the state: false gives LINK_LOST, true gives
            // LINK_SET.
            if (!IsConnected)
                _currentState = ServerStateEnum.LINK_LOST;
            else if (IsConnected)
                _currentState = ServerStateEnum.LINK_SET;
            else
                _currentState = ServerStateEnum.ERROR;

            if (_currentState != _previousState)
            {
                _previousState = _currentState;
                NotifyStateChangeUpwards(this);
            }
        }

        protected override void ChangeChildrenConnection(bool isConnected)
        {
            foreach (var controller in Controllers)
            {
                controller.IsConnected = isConnected;
            }
        }

        public override Dictionary<string, object> GetSettings()
        {
            var settings = base.GetSettings();
            settings.Add("path", Path);
            settings.Add("security_level", SecurityLevel);
            settings.Add("authentication_time", AuthenticationTimeInSeconds);
            settings.Add("event_polling_time", EventPollingTimeInSeconds);
            settings.Add("state_polling_time", StatePollingTimeInMilliSeconds);
            settings.Add("login", Login);
            settings.Add("password", Password);
            settings.Add("custom_name_format", CustomNamesFormat);
            settings.Add("update_names", UpdateNames);

            return settings;
        }

        public override string[] GetDeviceStatesArray()
        {
            return Enum.GetNames(typeof(ServerStateEnum))
                .Where(name => name != nameof(ServerStateEnum.EMPTY_STARTUP))
                .ToArray();
        }

        /// <summary>
        /// Absent settings fall back to empty strings for path, login, password and name format,
        /// security level 1, authentication time 10, event polling 1, state polling 1 and
        /// update_names false.
        /// </summary>
        public override void UpdateObject(IUnit unit)
        {
            base.UpdateObject(unit);
            Path = unit.Settings.Get<string>("path", string.Empty);
            SecurityLevel = unit.Settings.Get<int>("security_level", 1);
            AuthenticationTimeInSeconds = unit.Settings.Get<int>("authentication_time", 10);
            EventPollingTimeInSeconds = unit.Settings.Get<int>("event_polling_time", 1);
            StatePollingTimeInMilliSeconds = unit.Settings.Get<int>("state_polling_time", 1);
            Login = unit.Settings.Get<string>("login", string.Empty);
            Password = unit.Settings.Get<string>("password", string.Empty);
            CustomNamesFormat = unit.Settings.Get<string>("custom_name_format", string.Empty);
            UpdateNames = unit.Settings.Get<bool>("update_names", false);
        }

        public override string GetCurrentState() => _currentState.ToString();

        /// <summary>
        /// Order is server, then each controller followed by its doors and each door's readers, so
        /// a parent's notification precedes its children's.
        /// </summary>
        public override void ReloadState()
        {
            base.ReloadState();

            foreach (var controller in Controllers)
            {
                controller.ReloadState();
            }
        }
    }
}
