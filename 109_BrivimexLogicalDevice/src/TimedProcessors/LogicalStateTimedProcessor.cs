/*
 * Tracks an on/off output that holds a permanent state and can be overridden by a temporary state
 * lasting a set duration. StateSet either applies a change at once or, with waitIncomplete, defers
 * to a running temporary state. A one-shot timer calls OnTimer when the temporary state ends, and
 * OnTimer either starts a queued temporary or falls back to the permanent state. Both paths change
 * the fields under _sync and raise StateChanged after releasing it, and only when State differs.
 */
using System;
using System.Threading;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.TimedProcessors
{
    public class LogicalStateTimedProcessor : Disposable
    {
        private readonly object _sync = new object();


        public LogicalStateTimedProcessor(LogicalStateType stateInitial)
        {
            State = stateInitial;
            _statePermanent = State;
            // The single-argument Timer starts disarmed; StateSet arms it.
            _timerTemporary = new Timer(OnTimer);
        }


        private bool _isDisposed;
        private LogicalStateType _statePermanent;
        private LogicalStateType _stateTemporary;
        private readonly Timer _timerTemporary;
        /// <summary>
        /// Only one temporary state can wait: a later queued call overwrites this state and
        /// duration pair.
        /// </summary>
        private LogicalStateType _statePendingTemporary;
        private TimeSpan _durationPendingTemporary;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timerTemporary.Dispose();
                _isDisposed = true;
            }

            base.Dispose(disposing);
        }


        public Action<LogicalStateType> StateChanged { get; set; }
        public LogicalStateType State { get; private set; }


        public void StateSet(OutputLogicalOnArguments arguments)
            => StateSet(LogicalStateType.On, arguments.Duration, arguments.WaitIncomplete);

        public void StateSet(OutputLogicalOffArguments arguments)
            => StateSet(LogicalStateType.Off, arguments.Duration, arguments.WaitIncomplete);


        private void StateSet(LogicalStateType state, TimeSpan? duration, bool waitIncomplete)
        {
            // Read before the lock so that the comparison after it can detect a change made here.
            var statePrevious = State;

            lock (_sync)
            {
                if (duration.IsNotNull())
                {
                    // Example: On for 2 s is running when Off for 3 s arrives with waitIncomplete.
                    // Off is queued, OnTimer switches to it at 2 s, and returns to the permanent
                    // state at 5 s.
                    if (waitIncomplete && _stateTemporary != LogicalStateType.Undefined)
                    {
                        _statePendingTemporary = state;
                        _durationPendingTemporary = duration.Value;
                    }
                    else
                    {
                        _stateTemporary = state;
                        State = _stateTemporary;
                        // The period is infinite, so the timer fires once per arming.
                        _timerTemporary.Change(duration.Value, Timeout.InfiniteTimeSpan);

                        _statePendingTemporary = LogicalStateType.Undefined;
                        _durationPendingTemporary = TimeSpan.Zero;
                    }
                }
                else
                {
                    _statePermanent = state;

                    // With waitIncomplete set, only _statePermanent changes here. A running
                    // temporary keeps State until OnTimer restores the permanent value.
                    if (waitIncomplete.IsFalse())
                    {
                        _timerTemporary.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
                        _stateTemporary = LogicalStateType.Undefined;
                        State = _statePermanent;
                    }
                }
            }

            // Raised outside the lock, so handlers run without holding _sync.
            if (statePrevious != State)
                StateChanged?.Invoke(State);
        }


        // https://stackoverflow.com/questions/17601760/does-system-threading-timer-callback-continue-to-execute-regardless-when-a-timer
        private void OnTimer(object state)
        {
            var statePrevious = State;

            lock (_sync)
            {
                // A callback that fires after Dispose returns here instead of calling Change on
                // the disposed timer, which would throw.
                if (_isDisposed)
                    return;

                if (_statePendingTemporary != LogicalStateType.Undefined)
                {
                    _stateTemporary = _statePendingTemporary;
                    _timerTemporary.Change(_durationPendingTemporary, Timeout.InfiniteTimeSpan);

                    _statePendingTemporary = LogicalStateType.Undefined;
                    _durationPendingTemporary = TimeSpan.Zero;

                    State = _stateTemporary;
                }
                else
                {
                    // Undefined marks that no temporary state is running, which StateSet checks
                    // before queueing.
                    _stateTemporary = LogicalStateType.Undefined;
                    State = _statePermanent;
                    _timerTemporary.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
                }
            }
            
            if (statePrevious != State)
                StateChanged?.Invoke(State);
        }
    }
}
