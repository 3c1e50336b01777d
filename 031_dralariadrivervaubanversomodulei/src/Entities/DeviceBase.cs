/*
 * Supplies the shared core of the device tree: identity and naming fields read from a unit, a
 * connection flag that cascades down to children, and a state-change path that climbs through
 * parents. Any notifying setter calls OnPropertyChanged, which raises PropertyChanged and then has
 * the subclass re-evaluate its state. A resulting change travels up through
 * NotifyStateChangeUpwards until a Server override ends it.
 */
using dralaria.primitives.extension;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.vauban_verso.module.impl.Entities
{
    internal abstract class DeviceBase: INotifyPropertyChanged
    {
        private bool _isConnected = false;
        private bool _isEnabledInOne = false;
        public string Id { get; set; }
        public string Type { get; protected set; }
        public string VaubanName { get; set; }
        public string ObvetixOneName { get; set; }
        public string DeviceIndex { get; set; }

        public bool IsConnected
        {
            get => _isConnected;
            set
            {
                if (_isConnected != value)
                {
                    _isConnected = value;
                    // Children are updated before this node raises its own change, so their
                    // notifications travel up first.
                    ChangeChildrenConnection(IsConnected);
                    OnPropertyChanged();
                }
            }
        }
        public bool IsEnabledInOne
        {
            get => _isEnabledInOne;
            set
            {
                if(_isEnabledInOne != value)
                {
                    _isEnabledInOne = value;
                    // Runs after the field is stored, so disabling sends nothing up while
                    // re-enabling forwards this node to its parent.
                    NotifyStateChangeUpwards(this);
                    OnPropertyChanged();
                }
            }
        }

        public DeviceBase Parent { get; protected set; }

        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // Subscribers see the new value before OnStateChanged runs.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            OnStateChanged();
        }

        public DeviceBase(DeviceBase parent, string deviceType)
        {
            Parent = parent;
            Type = deviceType;
            // Set without a notification: an evaluation here would use up the EMPTY_STARTUP marker
            // before any handler is attached, and ReloadState would then publish nothing.
            _isEnabledInOne = true;
        }

        /// <summary>
        /// Every node using this base version checks its own IsEnabledInOne before forwarding, so a
        /// disabled node silences itself and everything below it; the original sender is passed
        /// along unchanged.
        /// </summary>
        protected virtual void NotifyStateChangeUpwards(DeviceBase sender)
        {
            if (IsEnabledInOne)
                Parent?.NotifyStateChangeUpwards(sender);
        }

        protected abstract void OnStateChanged();

        protected virtual void ChangeChildrenConnection(bool isConnected)
        {

        }

        public virtual Dictionary<string, object> GetSettings()
        {
            var settings = new Dictionary<string, object>
            {
                { "device_name", VaubanName },
                { "device_index", DeviceIndex }
            };

            settings.CreateSettings();
            return settings;
        }

        /// <summary>
        /// Missing device_name or device_index settings fall back to empty strings; Id and
        /// ObvetixOneName come straight from the unit.
        /// </summary>
        public virtual void UpdateObject(IUnit unit)
        {
            Id = unit.Uid;
            ObvetixOneName = unit.Name;
            VaubanName = unit.Settings.Get<string>("device_name", string.Empty);
            DeviceIndex = unit.Settings.Get<string>("device_index", string.Empty);
        }

        public abstract string[] GetDeviceStatesArray();

        public abstract string GetCurrentState();

        /// <summary>
        /// Publishes the current state only if it differs from the last published one; subclasses
        /// with children extend this to their subtree.
        /// </summary>
        public virtual void ReloadState()
        {
            OnStateChanged();
        }
    }
}
