/*
 * Drives one controller segment through a queue of device tasks. Start swaps in a device manager
 * and queues a connect; after that the event backlog is read, the handlers' connect actions are
 * queued, and a one-shot timer keeps polling for new events. The public command methods each queue
 * a single device call and report the outcome to the target object through SendMessage with a
 * COMMAND_ name. Internal tasks go through addTask, which turns any exception into a LOST_LINK
 * report, a disconnect, a one second pause and a new connect attempt. The connection state and the
 * stored event position are shared by the queued tasks, the timer callback and Start/Stop.
 */
using dralaria.driver.strelec.module;
using CSharpRunUtils.IntellectTree;
using DRAREREX.Misc;
using Microsoft.EntityFrameworkCore;
using RunModule.talnemex_run.Communication;
using RunModule.talnemex_run.Communication.Device;
using RunModule.talnemex_run.Communication.Device.DeviceAddress;
using RunModule.talnemex_run.Communication.Strelec;
using RunModule.talnemex_run.Devices;
using RunModule.talnemex_run.Event;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace RunModule.talnemex_run.Manager
{
    /// <summary>
    /// Менеджер Стрелеца
    /// </summary>
    internal class StrelecManager
    {
        /// <summary>
        /// Период опроса объекта
        /// </summary>
        private const int TIME = 1000;
        /// <summary>
        /// Число событий, попытка считать за один такт
        /// </summary>
        private const int COUNT_READ_EVENTS = 8;

        /// <summary>
        /// Segment whose children receive link, event and state messages; it also supplies the key
        /// for the stored event position.
        /// </summary>
        private StrelecSegment _segment;
        /// <summary>
        /// Every device call in this class is queued on this object rather than made directly;
        /// Start replaces the instance.
        /// </summary>
        private AsynchDeviceManager _asynchDeviceManager;
        /// <summary>
        /// Together with _lastError, lets onConnected and onDisconnected report only changes
        /// instead of every attempt.
        /// </summary>
        private ConnectionState _connectionState;
        private string _lastError;

        /// <summary>
        /// Set by start and cleared by stop; volatile because it is read from the timer callback
        /// and inside queued tasks. While it is false, addTask, startConnect and
        /// startTimerReadEvents do nothing.
        /// </summary>
        private volatile bool _run;

        /// <summary>
        /// Serializes Start and Stop so a restart cannot interleave with another stop.
        /// </summary>
        private object _lock;

        /// <summary>
        /// Number of the next event to read from the controller's event ring, which runs from 0 to
        /// 4095 and wraps back to 0.
        /// </summary>
        private EventValue _eventValue;
        /// <summary>
        /// Each handler turns a connect or a batch of events into further device actions, which are
        /// queued through addTask.
        /// </summary>
        private List<IStrelecManagerHandler> _handlers;

        /// <summary>
        /// Armed once per call, never periodically, so a new poll starts only after the previous
        /// read chain has finished.
        /// </summary>
        private Timer _eventTimer;

        /// <summary>
        /// Конструктор
        /// </summary>
        public StrelecManager(StrelecSegment segment, IDbContextFactory<StrelecContext> strelecContext)
        {
            _segment = segment;

            // Gives the field a device manager before Start runs, so command methods called
            // earlier still have a queue; Start swaps in the caller's one.
            _asynchDeviceManager = new AsynchDeviceManager(new DeviceManager(new DeviceConnection(new StrelecConnection("COM1")), 1, 0, ""));
            _connectionState = ConnectionState.Unknown;
            _lastError = string.Empty;

            _run = false;
            _lock = new object();

            // int.MinValue marks the position as unset, and the key built from core type and id
            // gives each segment its own position.
            _eventValue = new EventValue(strelecContext, $"{_segment.CoreType} {_segment.CoreId}", int.MinValue);
            _eventValue.Open();

            _handlers = new()
            {
                new PartitionStateStrelecManagerHandler(),
                new GroupOutputStateStrelecManagerHandler(),
                new DetectorStateStrelecManagerHandler()
            };

            // Created disarmed; it is first armed by startTimerReadEvents after the backlog has
            // been read.
            _eventTimer = new(eventTimerCallback);
        }

        /// <summary>
        /// Запуск потока обработки
        /// </summary>
        public void Start(DeviceManager deviceManager)
        {
            if (deviceManager == null)
            {
                throw new ArgumentNullException(nameof(deviceManager));
            }

            lock (_lock)
            {
                // Restarting stops the running chain first, which blocks until the old manager has
                // disconnected.
                if (_run)
                {
                    stop();
                }

                _asynchDeviceManager = new AsynchDeviceManager(deviceManager);
                // Resetting to Unknown makes the connect task queued by start really connect,
                // since that task skips only when the state is Connected.
                _connectionState = ConnectionState.Unknown;
                _lastError = string.Empty;
                start();
            }
        }

        /// <summary>
        /// Остановка потока обработки
        /// </summary>
        public void Stop()
        {
            lock (_lock)
            {
                if (_run)
                {
                    stop();
                }
            }
        }

        /// <summary>
        /// Заменить контроллер
        /// </summary>
        public void ReplaceController()
        {
            // Resets the stored event position; if that leaves it default or out of range, the
            // next firstReadEvents adopts the controller's current number without replaying
            // events.
            _eventValue.Reset();
        }

        /// <summary>
        /// Управление разделом
        /// </summary>
        /// <param name="obj">Обект, отвечающий разделом</param>
        /// <param name="address">Адрес раздела</param>
        /// <param name="isGroup">Является ли групповым адресом</param>
        /// <param name="command">Команда управления</param>
        public void ManagementPartition(StrelecObject obj, short address, bool isGroup, DeviceManager.PartitionCommand command)
        {
            // Queued directly rather than through addTask, so a failure here is only reported to
            // the object and does not trigger a reconnect.
            _asynchDeviceManager.AddTask(
                (deviceManager) =>
                {
                    string log;

                    switch (command)
                    {
                        case DeviceManager.PartitionCommand.Arm:
                            log = "COMMAND_ARM";
                            break;
                        case DeviceManager.PartitionCommand.Disarm:
                            log = "COMMAND_DISARM";
                            break;
                        case DeviceManager.PartitionCommand.Reset:
                            log = "COMMAND_RESET";
                            break;
                        case DeviceManager.PartitionCommand.Rearm:
                            log = "COMMAND_REARM";
                            break;
                        case DeviceManager.PartitionCommand.DisarmDuress:
                            log = "COMMAND_DISARM_DURESS";
                            break;
                        // An unlisted command is dropped without any message to the object.
                        default:
                            return;
                    }

                    try
                    {
                        int error = 0;
                        // Partition addresses are 1-based here but 0-based on the device, so
                        // address 5 is sent as 4. The device's result code is turned into text by
                        // getStringError.
                        deviceManager.ManagementPartition(isGroup, new List<short>() { (short)(address - 1) }, command, out error);
                        obj.SendMessage(log, getStringError(error));
                    }
                    catch (Exception ex)
                    {
                        obj.SendMessage(log, "Не выполнено. " + ex.Message);
                    }
                }
            );
        }

        /// <summary>
        /// Управление группами выходов
        /// </summary>
        /// <param name="obj">Обект, отвечающий группой выходов</param>
        /// <param name="command">Команда управления</param>
        public void ManagementGroupOutput(StrelecObject obj, DeviceManager.GroupOutputsCommand command)
        {
            _asynchDeviceManager.AddTask(
                (deviceManager) =>
                {
                    string log;

                    switch (command)
                    {
                        case DeviceManager.GroupOutputsCommand.Activate:
                            log = "COMMAND_ACTIVATE";
                            break;
                        case DeviceManager.GroupOutputsCommand.Deactivate:
                            log = "COMMAND_DEACTIVATE";
                            break;
                        case DeviceManager.GroupOutputsCommand.StartAllRelay:
                            log = "COMMAND_START_ALL_RELAY";
                            break;
                        case DeviceManager.GroupOutputsCommand.StopAllRelay:
                            log = "COMMAND_STOP_ALL_RELAY";
                            break;
                        // Unlisted commands are dropped silently, as for partitions.
                        default:
                            return;
                    }

                    try
                    {

                        int error = 0;
                        // Same 1-based to 0-based shift as for partitions, taken from the object
                        // itself: group 3 is sent as 2.
                        deviceManager.ManagementGroupOutput(new List<byte>() { (byte)(obj.Address - 1) }, command, out error);
                        obj.SendMessage(log, getStringError(error));
                    }
                    catch (Exception ex)
                    {
                        obj.SendMessage(log, "Не выполнено. " + ex.Message);
                    }
                }
            );
        }

        /// <summary>
        /// Обновить состояние
        /// </summary>
        /// <param name="obj">Обект, состояние которого надо обновить</param>
        public void UpdateState(StrelecObjectWithLAddress obj)
        {
            _asynchDeviceManager.AddTask(
                (deviceManager) =>
                {
                    try
                    {
                        // Only one address is asked for, so only the first state entry is used.
                        List<List<byte>> states = deviceManager.ReadDevicesStates(new List<ushort>() { obj.LAddress });
                        obj.UpdateState(StrelecStatesParser.GetDeviceState(states[0]));
                    }
                    catch
                    {
                        // Any failure, including a failed read or a state block the parser
                        // rejects, marks the object UNKNOWN rather than keeping an old state.
                        obj.UpdateState(new ObjectState("UNKNOWN"));
                    }
                }
            );
        }

        /// <summary>
        /// Подмигнуть устройством
        /// </summary>
        /// <param name="obj">Устройство</param>
        public void Wink(StrelecDevice obj)
        {
            _asynchDeviceManager.AddTask(
                (deviceManager) =>
                {
                    try
                    {
                        // The node address combines the parent segment's address and the device's
                        // LAddress, both cut to a byte.
                        deviceManager.Wink(new DeviceNodeAddress((byte)obj.GetParent<StrelecSegment>().Address, (byte)obj.LAddress));
                        obj.SendMessage("COMMAND_WINK", "Выполнено успешно");
                    }
                    catch (Exception ex)
                    {
                        obj.SendMessage("COMMAND_WINK", "Не выполнено. " + ex.Message);
                    }
                }
            );
        }

        /// <summary>
        /// Установить время устройства
        /// </summary>
        /// <param name="obj">Устройство</param>
        public void SetTime(StrelecDevice obj)
        {
            _asynchDeviceManager.AddTask(
                (deviceManager) =>
                {
                    try
                    {
                        // The clock value is taken when the task runs, not when SetTime was
                        // called, so time spent waiting in the queue does not skew it.
                        deviceManager.SetTime(new DeviceNodeAddress((byte)obj.GetParent<StrelecSegment>().Address, (byte)obj.LAddress), DateTime.Now);
                        obj.SendMessage("COMMAND_SET_TIME", "Выполнено успешно");
                    }
                    catch (Exception ex)
                    {
                        obj.SendMessage("COMMAND_SET_TIME", "Не выполнено. " + ex.Message);
                    }
                }
            );
        }

        /// <summary>
        /// Управление светодиодом
        /// </summary>
        /// <param name="obj">Обект, светодиодом которого надо управлять</param>
        /// <param name="green">Зелёный</param>
        /// <param name="red">Красный</param>
        public void ManagementLed(StrelecObjectWithLAddress obj, bool green, bool red)
        {
            _asynchDeviceManager.AddTask(
                (deviceManager) =>
                {
                    string log;

                    // Both flags true has no matching command and is dropped without a message;
                    // both false turns the LED off.
                    if (green && !red)
                    {
                        log = "COMMAND_LED_GREEN";
                    }
                    else if (!green && red)
                    {
                        log = "COMMAND_LED_RED";
                    }
                    else if (!green && !red)
                    {
                        log = "COMMAND_LED_OFF";
                    }
                    else
                    {
                        return;
                    }

                    try
                    {
                        deviceManager.ManagementLed(obj.LAddress, green, red);
                        obj.SendMessage(log, "Выполнено успешно");
                    }
                    catch (Exception ex)
                    {
                        obj.SendMessage(log, "Не выполнено. " + ex.Message);
                    }
                }
            );
        }

        /// <summary>
        /// Управление состоянием обхода
        /// </summary>
        /// <param name="obj">Обект, отвечающий детектором</param>
        /// <param name="isBypass">true - состояние обхода</param>
        public void ManagementBypass(StrelecObjectWithLAddress obj, bool isBypass)
        {
            _asynchDeviceManager.AddTask(
                (deviceManager) =>
                {
                    string log = isBypass ? "COMMAND_BYPASS" : "COMMAND_UNBYPASS";

                    try
                    {
                        deviceManager.ManagementBypass(obj.LAddress, isBypass);
                        obj.SendMessage(log, "Выполнено успешно");
                    }
                    catch (Exception ex)
                    {
                        obj.SendMessage(log, "Не выполнено. " + ex.Message);
                    }
                }
            );
        }

        /// <summary>
        /// Управление детектором - сброс
        /// </summary>
        /// <param name="obj">Обект, отвечающий детектором</param>
        public void ManagementReset(StrelecObjectWithLAddress obj)
        {
            _asynchDeviceManager.AddTask(
                (deviceManager) =>
                {
                    try
                    {
                        deviceManager.ManagementReset(obj.LAddress);
                        obj.SendMessage("COMMAND_RESET", "Выполнено успешно");
                    }
                    catch (Exception ex)
                    {
                        obj.SendMessage("COMMAND_RESET", "Не выполнено. " + ex.Message);
                    }
                }
            );
        }

        /// <summary>
        /// Управление детектором - тест
        /// </summary>
        /// <param name="obj">Обект, отвечающий детектором</param>
        public void ManagementTest(StrelecObjectWithLAddress obj)
        {
            _asynchDeviceManager.AddTask(
                (deviceManager) =>
                {
                    try
                    {
                        deviceManager.ManagementTest(obj.LAddress);
                        obj.SendMessage("COMMAND_TEST", "Выполнено успешно");
                    }
                    catch (Exception ex)
                    {
                        obj.SendMessage("COMMAND_TEST", "Не выполнено. " + ex.Message);
                    }
                }
            );
        }

        #region Helper

        private void start()
        {
            // _run must be set before startConnect, which queues nothing while it is false.
            _run = true;
            startConnect();
        }

        private void stop()
        {
            // Lets stop wait until the disconnect task has actually run on the queue.
            ManualResetEventSlim resetEvent = new ManualResetEventSlim(false);
            // Cleared first so that running tasks queue no further reads or reconnects through
            // addTask.
            _run = false;

            // Disarms the timer so no new poll starts.
            _eventTimer.Change(-1, -1);

            // Queued directly, bypassing addTask, which would drop the task now that _run is
            // false.
            _asynchDeviceManager.AddTask(
                (connection) =>
                {
                    connection.Disconnect();
                    // forced sends the LOST_LINK report and the UNKNOWN states even if the link
                    // was already reported lost with the same message.
                    onDisconnected(forced: true);
                    resetEvent.Set();
                });

            // Blocks the caller, which holds _lock, until the disconnect task has run.
            resetEvent.Wait();
        }

        private void startConnect()
        {
            if (_run)
            {
                addTask((deviceManager) =>
                {
                    // Skips the connect when already connected, so a repeated connect request does
                    // not reconnect a working link.
                    if (_connectionState != ConnectionState.Connected)
                    {
                        // If Connect throws, addTask's handler disconnects, waits a second and
                        // queues this again, so a retry follows about once per second until it
                        // succeeds or stop is called.
                        deviceManager.Connect();

                        onConnected();

                        // Reading the backlog is queued as its own task after a successful
                        // connect.
                        firstReadEvents();
                    }
                });
            }
        }

        private void firstReadEvents()
        {
            addTask(
                (deviceManager) =>
                {
                    // The controller's current event number; reading goes on until the stored
                    // position equals it.
                    int eventNumber = deviceManager.ReadEventNumber();

                    // An unset or out-of-range position jumps straight to the controller's number,
                    // so nothing is replayed after a first start or a reset.
                    if (_eventValue.IsDefault || _eventValue.Value < 0 || _eventValue.Value > 4095)
                    {
                        _eventValue.Value = eventNumber;
                    }

                    // At most eight requests per task, each for up to two events, so one task
                    // handles at most sixteen events before the rest is queued again.
                    for (int i = 0; (i < COUNT_READ_EVENTS) && (_eventValue.Value != eventNumber); i++)
                    {
                        // A position ahead of the controller's number means the ring has wrapped,
                        // so the read only goes up to event 4095. Position 4094 with controller 3
                        // gives min(2, 2) = 2, reading 4094 and 4095 and then wrapping to 0.
                        // Otherwise the gap is read, so position 10 with controller 11 gives 1.
                        int count = _eventValue.Value > eventNumber ?
                            Math.Min(4095 - _eventValue.Value + 1, 2) :
                            Math.Min(eventNumber - _eventValue.Value, 2);

                        var events = deviceManager.ReadEvents(_eventValue.Value, count);

                        foreach (var ev in events)
                        {
                            if (ev == null)
                            {
                                // A null event still advances the position below, so an unreadable
                                // entry is reported once and skipped.
                                _segment.SendMessage("INCORRECT_EVENT");
                            }
                            else
                            {
                                // Convert yields message and target pairs, and each message goes
                                // straight to its target object.
                                StrelecEventToMsg.Convert(ev, _segment).ForEach(t => t.Item2.SendMessageDirect(t.Item1));
                            }

                            _eventValue.Value++;

                            // Wraps the position back to 0 after event 4095.
                            if (_eventValue.Value > 4095)
                            {
                                _eventValue.Value = 0;
                            }
                        }
                    }

                    // Not caught up yet, so another round is queued instead of looping inside this
                    // task.
                    if (_eventValue.Value != eventNumber)
                    {
                        firstReadEvents();
                    }
                    else
                    {
                        // Once caught up, each handler's connect actions are queued and only then
                        // is the timer armed, so polling starts after the startup reads.
                        _handlers
                            .ForEach(x => x.ConnectHandle(_segment)
                                .ForEach(y => addTask(y)));

                        startTimerReadEvents();
                    }
                }
            );
        }

        private void startTimerReadEvents()
        {
            if (_run)
            {
                // One-shot after TIME ms; readEvents re-arms it once it has caught up.
                _eventTimer.Change(TIME, -1);
            }
        }

        private void eventTimerCallback(object obj)
        {
            // Only queues the read, so all device access stays on the task queue.
            readEvents();
        }

        private void readEvents()
        {
            addTask(
                (deviceManager) =>
                {
                    int eventNumber = deviceManager.ReadEventNumber();

                    // Collects this task's non-null events for the handlers.
                    List<StrelecEvent> evens = new();

                    // Same bounded read and wrap-around count as in firstReadEvents.
                    for (int i = 0; (i < COUNT_READ_EVENTS) && (_eventValue.Value != eventNumber); i++)
                    {
                        int count = _eventValue.Value > eventNumber ?
                            Math.Min(4095 - _eventValue.Value + 1, 2) :
                            Math.Min(eventNumber - _eventValue.Value, 2);

                        var events = deviceManager.ReadEvents(_eventValue.Value, count);

                        foreach (var ev in events)
                        {
                            if (ev == null)
                            {
                                _segment.SendMessage("INCORRECT_EVENT");
                            }
                            else
                            {
                                evens.Add(ev);
                                StrelecEventToMsg.Convert(ev, _segment).ForEach(t => t.Item2.SendMessageDirect(t.Item1));
                            }

                            _eventValue.Value++;

                            if (_eventValue.Value > 4095)
                            {
                                _eventValue.Value = 0;
                            }
                        }
                    }

                    if (evens.Count > 0)
                    {
                        // Handlers see only the events read by this task, together with the
                        // current manager's device address, and the actions they return are queued
                        // after this task.
                        _handlers
                            .ForEach(x => x.EventHandle(_segment, evens, _asynchDeviceManager.DeviceAddress)
                                .ForEach(y => addTask(y)));
                    }

                    // While events remain, the next round is queued at once and the timer stays
                    // disarmed; once caught up, the timer is re-armed for the next poll.
                    if (_eventValue.Value != eventNumber)
                    {
                        readEvents();
                    }
                    else
                    {
                        startTimerReadEvents();
                    }
                }
            );
        }

        /// <summary>
        /// Wraps every internal device task; while _run is false the action is dropped without
        /// notice.
        /// </summary>
        private void addTask(Action<DeviceManager> action)
        {
            if (_run)
            {
                _asynchDeviceManager.AddTask(
                    (connection) =>
                    {
                        try
                        {
                            action.Invoke(connection);
                        }
                        catch (Exception ex)
                        {
                            // Any exception counts as a lost link: it is reported, the connection
                            // is closed, the task pauses TIME ms and a new connect is queued,
                            // which in turn restarts the event reading.
                            onDisconnected(ex.Message);

                            connection.Disconnect();

                            Thread.Sleep(TIME);

                            startConnect();
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Maps the controller's result code for partition and group commands: 0 success, 1 wrong
        /// access code, 2 no control rights, 3 partition violated, 4 action forbidden; any other
        /// code gives a plain failure text.
        /// </summary>
        private static string getStringError(int error)
        {
            switch (error)
            {
                case 0:
                    return "Выполнено успешно";
                case 1:
                    return "Не выполнено. Неверный код доступа";
                case 2:
                    return "Не выполнено. Не установлены права на управление";
                case 3:
                    return "Не выполнено. Раздел нарушен";
                case 4:
                    return "Не выполнено. Данное действие запрещено";
                default:
                    return "Не выполнено";
            }
        }

        private void onConnected()
        {
            // Sends NORMAL_LINK only on the change into Connected.
            if (_connectionState == ConnectionState.Connected)
            {
                return;
            }

            _connectionState = ConnectionState.Connected;
            _segment.SendMessage("NORMAL_LINK");
        }

        private void onDisconnected(string error = "", bool forced = false)
        {
            // Reports when the state changes to Disconnected, when the error text differs from the
            // last one, or when forced. Two failures with the same message give one LOST_LINK, and
            // a new message gives another.
            if ((_connectionState != ConnectionState.Disconnected || _lastError != error) | forced)
            {
                _connectionState = ConnectionState.Disconnected;
                _lastError = error;
                _segment.SendMessage("LOST_LINK", _lastError);

                // After a lost link, partitions, group outputs and addressed objects are set to
                // UNKNOWN so no stale state stays shown; the group partitions are refreshed right
                // after the partitions change.
                _segment.FindAllChildren<StrelecPartition>(false).ForEach(x => x.UpdateState(new ObjectState("UNKNOWN")));
                _segment.UpdateAllGroupPartitions();

                _segment.FindAllChildren<StrelecGroupOutputs>(false).ForEach(x => x.UpdateState(new ObjectState("UNKNOWN")));

                _segment.FindAllChildren<StrelecObjectWithLAddress>(true).ForEach(x => x.UpdateState(new ObjectState("UNKNOWN")));
            }
        }

        /// <summary>
        /// Unknown is the state after construction and after Start, so the first connect task never
        /// skips.
        /// </summary>
        private enum ConnectionState
        {
            Unknown,
            Connected,
            Disconnected
        }

        #endregion
    }
}
