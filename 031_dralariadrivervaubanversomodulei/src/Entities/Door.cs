/*
 * Models a door under a controller, deriving DoorStateEnum from its connection and open flags and
 * publishing only changes up the tree. Connection changes are pushed down to its readers, which
 * read the door's open-temporarily time through their parent link.
 */
using dralaria.driver.vauban_verso.module.impl.Enums;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.extension;

namespace dralaria.driver.vauban_verso.module.impl.Entities
{
    internal class Door : DeviceBase
    {
        private bool _isOpen = false;
        private DoorStateEnum _currentState = DoorStateEnum.UNKNOWN;
        /// <summary>
        /// EMPTY_STARTUP is never produced by an evaluation, so the first one always publishes.
        /// </summary>
        private DoorStateEnum _previousState = DoorStateEnum.EMPTY_STARTUP;

        public int OpenTemporarilyTimeInSeconds { get; set; }
        public bool IsOpen
        {
            get => _isOpen;
            set
            {
                if (_isOpen != value)
                {
                    _isOpen = value;
                    OnPropertyChanged();
                }
            }
        }
        public List<Reader> Readers { get; set; } = new();

        public Door(Controller parent, string type = "VAUBAN_DOOR") : base(parent, type)
        {
        }

        protected override void OnStateChanged()
        {
            // Without a link the open flag is ignored: a disconnected open door reports LINK_LOST.
            if (!IsConnected)
                _currentState = DoorStateEnum.LINK_LOST;
            else if (IsOpen)
                _currentState = DoorStateEnum.OPEN;
            else
                _currentState = DoorStateEnum.CLOSE;

            if (_currentState != _previousState)
            {
                _previousState = _currentState;
                NotifyStateChangeUpwards(this);
            }
        }

        protected override void ChangeChildrenConnection(bool isConnected)
        {
            foreach (var reader in Readers)
            {
                reader.IsConnected = isConnected;
            }
        }

        public override Dictionary<string, object> GetSettings()
        {
            var settings = base.GetSettings();
            // Added after the base entries, so this key must not already be present or
            // Dictionary.Add throws.
            settings.Add("open_temporarily_time", OpenTemporarilyTimeInSeconds);
            
            return settings;
        }

        /// <summary>
        /// Hides EMPTY_STARTUP, which only marks the not-yet-evaluated state.
        /// </summary>
        public override string[] GetDeviceStatesArray()
        {
            return Enum.GetNames(typeof(DoorStateEnum))
                .Where(name => name != nameof(DoorStateEnum.EMPTY_STARTUP))
                .ToArray();
        }

        public override void UpdateObject(IUnit unit)
        {
            // An absent open_temporarily_time setting defaults to 1 second.
            OpenTemporarilyTimeInSeconds = unit.Settings.Get<int>("open_temporarily_time", 1);
            base.UpdateObject(unit);
        }

        public override string GetCurrentState() => _currentState.ToString();

        /// <summary>
        /// Re-evaluates the door first and then each reader in list order.
        /// </summary>
        public override void ReloadState()
        {
            base.ReloadState();

            foreach (var reader in Readers)
            {
                reader.ReloadState();
            }
        }
    }
}
