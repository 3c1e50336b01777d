/*
 * Drives a buzzer's state in software: SetStateOn and SetStateOff set a lasting state and stop the
 * timer, while SetStateCycle starts a pulse train that OnTimer advances on each one-shot tick.
 * Fields are guarded by _sync, and when cycling ends the buzzer returns to the last lasting state.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using static System.Xtensions;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.TimedProcessors
{
  public class BuzzerStateTimedProcessor : System.Disposable
  {
    private readonly Timer _timer;
    private uint _cycles;
    private uint? _repeatCount;
    private TimeSpan _durationOn;
    private TimeSpan _durationOff;

    private LogicalStateType _state;
    public LogicalStateType State
    {
      get => _state;
      private set
      {
        if (_state == value) return;
        _state = value;

        var handler = StateChanged;
        // Only real changes notify, and the handler is queued to the thread pool, so a listener
        // does not run on the caller's thread, which may be holding _sync.
        if (handler.IsNotNull()) Task.Run(() => handler(_state));
      }
    }

    private LogicalStateType _statePermanent;

    public Action<LogicalStateType> StateChanged { get; set; }
    public BuzzerStateTimedProcessor(LogicalStateType stateInitial)
    {
      _state = stateInitial;
      _statePermanent = stateInitial;
      _timer = new Timer(OnTimer);
    }
    protected override void Dispose(bool disposing)
    {
      lock (_sync) if (disposing) _timer.Dispose();
      base.Dispose(disposing);
    }


    public void SetStateOn()
    {
      LogicalStateType state;
      lock (_sync)
      {
        state = LogicalStateType.On;
        _statePermanent = state;
        _timer.Change(Timeout.Infinite, Timeout.Infinite);
      }
      State = state;

    }

    public void SetStateOff()
    {
      LogicalStateType state;
      lock (_sync)
      {
        state = LogicalStateType.Off;
        _statePermanent = state;
        _timer.Change(Timeout.Infinite, Timeout.Infinite);
      }
      State = state;
    }

    private readonly object _sync = new object();
    public void SetStateCycle(OutputBuzzerCycleArguments arguments)
    {
      lock (_sync)
      {
        _cycles = 0;
        _repeatCount = arguments.RepeatCount;
        _durationOn = arguments.Duration;
        _durationOff = arguments.DurationOff ?? _durationOn;
        // Monitor locks are reentrant, so calling OnTimer here runs the first phase at once.
        // Example: RepeatCount 2, Duration 100 ms, no DurationOff, buzzer Off: On 100 ms, Off 100
        // ms, On 100 ms, Off 100 ms, then the lasting state.
        OnTimer(null);
      }
    }

    private void OnTimer(object state)
    {
      LogicalStateType result;
      lock (_sync)
      {
        if (IsDisposed) return;
        if (State == LogicalStateType.On)
        {
          result = LogicalStateType.Off;
          _timer.Change(_durationOff, Timeout.InfiniteTimeSpan);
        }
        else
        {
          // A null RepeatCount makes this lifted comparison false, so cycling continues until
          // SetStateOn or SetStateOff stops the timer.
          if (_cycles >= _repeatCount)
          {
            State = _statePermanent;
            _timer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
            return;
          }

          result = LogicalStateType.On;
          _timer.Change(_durationOn, Timeout.InfiniteTimeSpan);
          _cycles++;
        }
      }
      State = result;
    }
  }
}
