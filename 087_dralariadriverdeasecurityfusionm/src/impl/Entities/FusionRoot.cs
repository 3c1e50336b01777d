/*
 * Acts as the parentless top device of the driver. It holds the DEA MapNet client connection
 * settings and the list of controllers, derives its own state only from IsConnected, and pushes
 * connection changes down to every controller. Its overrides of the upward notification hooks go
 * no further up. Each one queues an invocation of StateChanged or EventOccured under the matching
 * lock and then drains the queue, so subscribers receive notifications through these two events.
 */
using dralaria.driver.dea_security_fusion.module.impl.ExtensionMethods;
using dralaria.primitives.@extension;

namespace dralaria.driver.dea_security_fusion.module.impl.Entities
{
    public class FusionRoot : DeviceBase
    {
        public string DeaMapNetClientName { get; set; } = "";
        public string DeaMapNetClientPassword { get; set; } = "";
        public ushort DeaMapNetClientPort { get; set; } = 5001;
        public int StatePollingTimeInMiliseconds { get; set; } = 1000;
        public int ControllersToCreate { get; set; }
        public List<Controller> Controllers { get; set; } = [];

        /// <summary>
        /// The two start different, and OnStateChanged only ever assigns LinkSet or LinkLost, so
        /// its first evaluation always differs from Startup and raises a notification.
        /// </summary>
        private Enums.RootStates _currentState = Enums.RootStates.Unknown;
        private Enums.RootStates _previousState = Enums.RootStates.Startup;

        public event Action<DeviceBase>? StateChanged;
        public event Action<(DeviceBase, string, string)>? EventOccured;

        public FusionRoot() : base
        (
            parent: null,
            name: "DEA_SECURITY_FUSION_ROOT"
        )
        { }

        public override Dictionary<string, bool> GetCurrentStatesDictionary()
        {
            return _currentState.BuildEnumDescriptionMatchDictionary([
                Enums.RootStates.Startup,
            ]);
        }

        protected override void ChangeChildrenConnection(bool isConnected)
        {
            // Each controller receives the same flag the root was given; an empty list does
            // nothing.
            foreach (var controller in Controllers)
            {
                controller.IsConnected = isConnected;
            }
        }

        protected override void NotifyStateChangeUpwards(DeviceBase sender)
        {
            lock (_stateChangeLock)
            {
                // Enqueuing and processing happen inside the same lock, so concurrent callers
                // cannot interleave their additions to the state queue.
                _changedStateQueue.Enqueue(() => StateChanged?.Invoke(sender));
                ProcessStateQueue();
            }
        }

        protected override void NotifyExtraEventOccuredUpwards(DeviceBase sender, string eventId, string eventMessage)
        {
            lock (_eventChangeLock)
            {
                _eventQueue.Enqueue(() => EventOccured?.Invoke((sender, eventId, eventMessage)));
                ProcessEventQueue();
            }
        }

        protected override void OnStateChanged()
        {
            if (!IsConnected)
            {
                _currentState = Enums.RootStates.LinkLost;
            }
            else
            {
                _currentState = Enums.RootStates.LinkSet;
            }
            // Only a transition notifies: repeated calls while the link stays up, or stays down,
            // raise nothing.
            if (_currentState != _previousState)
            {
                _previousState = _currentState;
                NotifyStateChangeUpwards(this);
            }
        }

        public override void ReloadState()
        {
            // The root's own state is reloaded before the controllers' states, in list order.
            base.ReloadState();
            foreach (var controller in Controllers)
            {
                controller.ReloadState();
            }
        }

        public override Dictionary<string, object> GetSettings()
        {
            // Keys are the snake_case setting names, and the password is included as stored.
            Dictionary<string, object> result = new()
            {
                { "device_number", DeviceNumber },
                { "dea_map_net_client_name", DeaMapNetClientName },
                { "dea_map_net_client_password", DeaMapNetClientPassword },
                { "dea_map_net_client_port", DeaMapNetClientPort },
                { "controllers_to_create", ControllersToCreate },
                { "state_polling_time_in_ms", StatePollingTimeInMiliseconds },
            };
            result.CreateSettings();
            return result;
        }
    }
}
