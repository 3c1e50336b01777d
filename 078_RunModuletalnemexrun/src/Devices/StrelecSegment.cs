/*
 * Runs one segment unit of the tree. It owns a StrelecManager, created at init, and a
 * DeviceManager, rebuilt from the unit's parameters. Parameter changes, messages and teardown
 * drive the manager's start/stop cycle. setParams stops the manager before it replaces the
 * DeviceManager, so each replacement happens while the manager is stopped. The segment also
 * combines the states of the partitions each local group links to, and writes the result to that
 * group.
 */
using dralaria.driver.strelec.module;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using CSharpRunUtils;
using CSharpRunUtils.IntellectTree;
using Microsoft.EntityFrameworkCore;
using RunModule.talnemex_run.Communication;
using SharpUtils;
using SharpUtils.Synchronization;

namespace RunModule.talnemex_run.Devices
{
    internal class StrelecSegment : StrelecObject
    {
        private readonly IDbContextFactory<StrelecContext> _strelecContext;
        private Manager.StrelecManager? _systemManager;
        /// <summary>
        /// Throws until onInit has run. Start, Stop and every release path go through this
        /// property, so calling them on a segment that was never initialized fails with
        /// ArgumentNullException.
        /// </summary>
        internal Manager.StrelecManager SystemManager => _systemManager ?? throw new ArgumentNullException(nameof(_systemManager));

        private DeviceManager? _deviceManager;
        /// <summary>
        /// Null until setParams has run once. Start checks the field rather than this property so
        /// it can build the manager lazily instead of throwing.
        /// </summary>
        protected DeviceManager DeviceManager => _deviceManager ?? throw new ArgumentNullException(nameof(_deviceManager));

        internal StrelecSegment(DRAREREX.Misc.Msg message, UnitType unitType, IDbContextFactory<StrelecContext> strelecContext)
            : base(message, unitType)
        {
            ArgumentNullException.ThrowIfNull(strelecContext);
            _strelecContext = strelecContext;
        }


        #region Overrides

        protected override void onInit(DRAREREX.Misc.Msg msg)
        {
            base.onInit(msg);
            // The manager is created once per init and reused across later parameter changes and
            // reconnects; only the DeviceManager handed to Start is replaced.
            _systemManager = new Manager.StrelecManager(this, _strelecContext);
        }

        protected override void onSetParams(DRAREREX.Misc.Msg oldParams)
        {
            base.onSetParams(oldParams);
            // setParams stops the manager and builds a new DeviceManager from the current
            // parameters; the following Start then runs on the new connection.
            setParams(DrarerexParams);
            SystemManager.Start(DeviceManager);
        }

        protected override void onMessage(DRAREREX.Misc.Msg msg)
        {
            base.onMessage(msg);
            switch (msg.Action)
            {
                case "RECONNECT":
                    // RECONNECT reuses the existing DeviceManager, so connection settings are not
                    // reread here; only a parameter change rebuilds them.
                    SystemManager.Stop();
                    SystemManager.Start(DeviceManager);
                    break;
                case "REPLACE_CONTROLLER":
                    // The manager is stopped before the controller is replaced and started again
                    // afterwards, so the replacement happens while it is not running.
                    SystemManager.Stop();
                    SystemManager.ReplaceController();
                    SystemManager.Start(DeviceManager);
                    break;
            }
        }

        protected override void onDisable()
        {
            base.onDisable();
            release();
        }

        protected override void onDelete()
        {
            base.onDelete();
            release();
        }

        public override void Release()
        {
            base.Release();
            release();
        }

        /// <summary>
        /// Shared teardown for disable, delete and Release. It only stops the manager and keeps the
        /// DeviceManager, so a later Start can reuse it.
        /// </summary>
        private void release()
        {
            SystemManager.Stop();
        }

        #endregion Overrides

        #region Unit Methods

        public void Start()
        {
            // Lets the system start segments on TREE_BUILD_COMPLETE even if no parameter change
            // has built a DeviceManager yet.
            if (_deviceManager == null)
                setParams(DrarerexParams);
            SystemManager.Start(DeviceManager);
        }

        public void Stop()
        {
            SystemManager.Stop();
        }

        /// <summary>
        /// Recursively finds every TALNEMEX_LOCAL_GROUP_PART under the parent system and collects
        /// the state of each partition named in its Links. Item1 is matched against CoreType and
        /// Item2 against CoreId, anywhere in the tree. The states are merged with calculateState,
        /// and the result goes to the group and to any direct child group of the system with the
        /// same Address.
        /// </summary>
        public void UpdateAllGroupPartitions()
        {
            var system = GetParent<StrelecSystem>();
            foreach (StrelecGroupPartitions group in system.FindAllChildren<StrelecGroupPartitions>(v => v.CoreType == "TALNEMEX_LOCAL_GROUP_PART", true))
            {
                List<ObjectState> partitionsStates = [];
                foreach (Tuple<string, string> link in group.Links)
                {
                    StrelecPartition? partition = GetParent<StrelecSystem>().FindFirstChild<StrelecPartition>(p => p.CoreType == link.Item1 && p.CoreId == link.Item2, true);
                    // A link whose partition is not found contributes a default ObjectState; if
                    // that reports IsEmpty, calculateState turns the whole group into UNKNOWN.
                    partitionsStates.Add(partition?.GetState() ??
                        new ObjectState()); // пустое состояние
                }
                var state = calculateState(partitionsStates);
                group.UpdateState(state);
                // This search is not recursive, so it only reaches groups directly under the
                // system; if none has this Address, that update is skipped.
                system.FindFirstChild<StrelecGroupPartitions>(ggp => ggp.Address == group.Address, false)?.UpdateState(state);
            }
        }

        /// <summary>
        /// Merges partition states into one group state. Any empty or UNKNOWN input yields just
        /// UNKNOWN. Otherwise a flag is added if any input has it, except ARM and REARM, which need
        /// every input to have them. Example: {ARM} and {ARM, FIRE_ALARM} give {FIRE_ALARM, ARM}.
        /// {NORMAL} and {ARM} add no flag, so the fallback yields NORMAL.
        /// </summary>
        private static ObjectState calculateState(List<ObjectState> states)
        {
            ObjectState resultState = new ObjectState();

            if (states.Exists(x => x.IsEmpty) || states.Exists(x => x.Contains(@"UNKNOWN")))
            {
                resultState.Add(@"UNKNOWN");
                return resultState;
            }

            if (states.Exists(x => x.Contains(@"GUARD_ALARM")))
                resultState.Add(@"GUARD_ALARM");
            if (states.Exists(x => x.Contains(@"TECHNOLOGICAL_ALARM")))
                resultState.Add(@"TECHNOLOGICAL_ALARM");
            if (states.Exists(x => x.Contains(@"FIRE_ALARM")))
                resultState.Add(@"FIRE_ALARM");
            if (states.Exists(x => x.Contains(@"FIRE_ATTENTION")))
                resultState.Add(@"FIRE_ATTENTION");
            if (states.Exists(x => x.Contains(@"BREAKING")))
                resultState.Add(@"BREAKING");
            if (states.Exists(x => x.Contains(@"DISREPAIR")))
                resultState.Add(@"DISREPAIR");
            if (states.Exists(x => x.Contains(@"COMPULSION")))
                resultState.Add(@"COMPULSION");
            // With an empty list this condition is true, so a group with no links gets ARM and
            // REARM rather than UNKNOWN.
            if (!states.Exists(x => !x.Contains(@"ARM")))
                resultState.Add(@"ARM");
            if (states.Exists(x => x.Contains(@"ROUND")))
                resultState.Add(@"ROUND");

            if (states.Exists(x => x.Contains(@"PANIC")))
                resultState.Add(@"PANIC");
            if (states.Exists(x => x.Contains(@"DELAY")))
                resultState.Add(@"DELAY");
            if (!states.Exists(x => !x.Contains(@"REARM")))
                resultState.Add(@"REARM");
            if (states.Exists(x => x.Contains(@"BLOCK")))
                resultState.Add(@"BLOCK");

            // Reached when no flag applied. NORMAL is kept only if at least one input is NORMAL
            // alone; otherwise the group is reported as UNKNOWN.
            if (resultState.IsEmpty)
            {
                if (states.Exists(x => x.Count == 1 && x.Contains(@"NORMAL")))
                    resultState.Add(@"NORMAL");
                else
                    resultState.Add(@"UNKNOWN");
            }

            return resultState;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Reads the user, password and connection parameters and builds a new DeviceManager around
        /// a serial or TCP connection; callers start the manager afterwards.
        /// </summary>
        private void setParams(DRAREREX.Misc.Msg msg)
        {
            SystemManager.Stop();
            short user = msg.GetParamAs<short>(@"_user", Convert.ToInt16);
            string password = msg.GetParam(@"_password");
            int connectionType = msg.GetParamAsInt32(@"_connection_type");

            // Both settings blocks are read whatever the connection type; the cast throws
            // InvalidCastException if the message does not implement IxrarenSettings<object>.
            ISettings serialPortSettings = ((IxrarenSettings<object>)msg).Get<ISettings>(@"_com_connection_settings");
            ISettings tcpSettings = ((IxrarenSettings<object>)msg).Get<ISettings>(@"_tcp_connection_settings");

            // Only 0 selects the serial port; every other value falls through to TCP.
            Communication.Strelec.StrelecConnection connection = connectionType switch
            {
                // Serial Port
                0 => new Communication.Strelec.StrelecConnection(serialPortSettings.Get<string>(@"_serial_port")),

                // Ethernet
                _ => new Communication.Strelec.StrelecConnection(tcpSettings.Get<string>(@"_tcp_address"),
                    tcpSettings.Get<int>(@"_tcp_port"), tcpSettings.Get<string>(@"_tcp_password")),
            };

            Logging.Debug($@"Strelec apply settings: user {user}, addr {Address}");
            // Address is narrowed to a byte; in an unchecked context values above 255 wrap, for
            // example 257 becomes 1.
            _deviceManager = new DeviceManager(new Communication.Device.DeviceConnection(connection), (byte)Address, user, password);
        }

        #endregion
    }
}
