/*
 * Models a controller node between the server and its doors, turning its connection and disabled
 * flags into a ControllerStateEnum value. Every flag change re-evaluates the state, and only a
 * state that differs from the last one is passed up towards the server. Connection changes are
 * pushed down to every door.
 */
using dralaria.driver.vauban_verso.module.impl.Enums;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.extension;

namespace dralaria.driver.vauban_verso.module.impl.Entities
{
    internal class Controller : DeviceBase
    {
        private bool _isDisabled = false;
        private ControllerStateEnum _currentState = ControllerStateEnum.UNKNOWN;
        /// <summary>
        /// Starts at EMPTY_STARTUP, which no evaluation produces, so the first evaluation always
        /// counts as a change and is published.
        /// </summary>
        private ControllerStateEnum _previousState = ControllerStateEnum.EMPTY_STARTUP;

        public bool IsDeviceDisabled
        {
            get => _isDisabled;
            set
            {
                if (_isDisabled != value)
                {
                    _isDisabled = value;
                    OnPropertyChanged(nameof(IsDeviceDisabled));
                }
            }
        }
        public string Address { get; set; }
        public List<Door> Doors { get; set; } = new();

        public Controller(Server parent, string type = "VAUBAN_CONTROLLER") : base(parent, type)
        {
        }

        protected override void OnStateChanged()
        {
            // Loss of link outranks the disabled flag: a disconnected, disabled controller reports
            // LINK_LOST.
            if (!IsConnected)
                _currentState = ControllerStateEnum.LINK_LOST;
            else if (IsDeviceDisabled)
                _currentState = ControllerStateEnum.DISABLED;
            else if (IsConnected)
                _currentState = ControllerStateEnum.LINK_SET;
            else
                _currentState = ControllerStateEnum.ERROR;

            if (_currentState != _previousState)
            {
                _previousState = _currentState;
                NotifyStateChangeUpwards(this);
            }
        }

        /// <summary>
        /// Called by the IsConnected setter before this controller re-evaluates, so each door
        /// updates and may notify first.
        /// </summary>
        protected override void ChangeChildrenConnection(bool isConnected)
        {
            foreach (var door in Doors)
            {
                door.IsConnected = isConnected;
            }
        }

        public override Dictionary<string, object> GetSettings()
        {
            var settings = base.GetSettings();
            settings.Add("address", Address);

            return settings;
        }

        /// <summary>
        /// Lists state names without the internal EMPTY_STARTUP marker.
        /// </summary>
        public override string[] GetDeviceStatesArray()
        {
            return Enum.GetNames(typeof(ControllerStateEnum))
                .Where(name => name != nameof(ControllerStateEnum.EMPTY_STARTUP))
                .ToArray();
        }

        public override void UpdateObject(IUnit unit)
        {
            base.UpdateObject(unit);
            // A missing address setting becomes an empty string.
            Address = unit.Settings.Get<string>("address", string.Empty);
        }

        public override string GetCurrentState() => _currentState.ToString();

        /// <summary>
        /// Re-evaluates this controller before its doors; only states that differ from the last
        /// published ones raise notifications.
        /// </summary>
        public override void ReloadState()
        {
            base.ReloadState();

            foreach (var door in Doors)
            {
                door.ReloadState();
            }
        }
    }
}
