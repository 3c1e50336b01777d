/*
 * Models a reader under a door, mapping its disabled flag, connection and numeric mode onto
 * ReaderStateEnum and publishing only state changes up the tree. It has no children, so the base
 * connection cascade and reload apply unchanged.
 */
using dralaria.driver.vauban_verso.module.impl.Enums;

namespace dralaria.driver.vauban_verso.module.impl.Entities
{
    internal class Reader : DeviceBase
    {
        private int _mode = 0;
        private bool _isDisabled = false;
        private ReaderStateEnum _currentState = ReaderStateEnum.UNKNOWN;
        /// <summary>
        /// Initial EMPTY_STARTUP guarantees the first evaluation publishes.
        /// </summary>
        private ReaderStateEnum _previousState = ReaderStateEnum.EMPTY_STARTUP;

        public bool IsDisabled 
        {
            get => _isDisabled;
            set
            {
                if (_isDisabled != value)
                {
                    _isDisabled = value;
                    OnPropertyChanged();
                }
            }
        }
        public int Mode
        {
            get => _mode;
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    OnPropertyChanged();
                }
            }
        }
        public int OpenTemporarilyTimeInSeconds
        {
            get
            {
                // Reads the live value from the parent door; a parent that is not a Door yields 0.
                if (Parent is Door door) 
                    return door.OpenTemporarilyTimeInSeconds;

                return 0;
            }
        }

        public Reader(Door parent, string type = "VAUBAN_READER") : base(parent, type)
        {
        }

        protected override void OnStateChanged()
        {
            // Unlike the door and controller, disabled outranks link loss here: a disabled,
            // disconnected reader reports DISABLED.
            if (IsDisabled)
                _currentState = ReaderStateEnum.DISABLED;
            else if (!IsConnected)
                _currentState = ReaderStateEnum.LINK_LOST;
            else if (Enum.IsDefined(typeof(ReaderStateEnum), Mode))
                _currentState = (ReaderStateEnum)Mode;
            else
                _currentState = ReaderStateEnum.UNKNOWN;

            if (_currentState != _previousState)
            {
                _previousState = _currentState;
                NotifyStateChangeUpwards(this);
            }
        }

        public override string[] GetDeviceStatesArray()
        {
            return Enum.GetNames(typeof(ReaderStateEnum))
                .Where(name => name != nameof(ReaderStateEnum.EMPTY_STARTUP))
                .ToArray();
        }

        public override string GetCurrentState() => _currentState.ToString();
    }
}
