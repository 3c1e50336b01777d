/*
 * Plays an LED's color in software: SetStateOn stores a color, an optional total duration and an
 * optional alternating pattern, then OnTimer steps through it, rescheduling a one-shot timer per
 * phase. SetStateOff shows None for good or for a set time, after which OnTimer resumes the stored
 * On settings. _usedDuration sums scheduled phase time against _duration, and a finished timed
 * pattern falls back to _permanentState.
 */
using System;
using System.Threading;
using static System.Xtensions;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.LogicalDevice.TimedProcessors
{
  public class LedStateTimedProcessor : System.Disposable
  {
    private readonly Timer _timer;
    private bool _isAlternating;
    private TimeSpan _duration;
    private TimeSpan _durationPrimary;
    private TimeSpan _durationAlternating;
    private TimeSpan _usedDuration;
    private OutputLedColorType _state;
    private OutputLedColorType _permanentState;
    private OutputLedColorType _colorPrimary;
    private OutputLedColorType _colorAlternating;
    public OutputLedColorType State
    {
      get => _state;
      private set
      {
        if (_state == value) return;
        _state = value;

        StateChanged?.Invoke(_state);
      }
    }

    public Action<OutputLedColorType> StateChanged { get; set; }
    public LedStateTimedProcessor(OutputLedColorType stateInitial)
    {
      State = stateInitial;
      _timer = new Timer(OnTimer);
      _permanentState = State;
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing) _timer.Dispose();
    }


    private readonly object _sync = new object();
    public void SetStateOn(OutputLedOnArguments arguments)
    {
      lock (_sync)
      {
        // OnTimer reads TimeSpan.MaxValue as no time limit, showing a steady color and, when not
        // alternating, making it the lasting state.
        _duration = arguments.Duration ?? TimeSpan.MaxValue;
        _usedDuration = TimeSpan.Zero;
        _colorPrimary = arguments.Color ?? OutputLedColorType.Default;
        _isAlternating = arguments.Alternating.IsNotNull();
        if (_isAlternating)
        {
          _durationAlternating = arguments.Alternating.DurationAlternating;
          _durationPrimary = arguments.Alternating.DurationPrimary;
          _colorAlternating = arguments.Alternating.Color;
        }
        // A steady request for the color already shown changes nothing and leaves the timer as it
        // is.
        if (State == _colorPrimary && !_isAlternating) return;

        OnTimer(null);
      }
    }

    public void SetStateOff(OutputLedOffArguments arguments)
    {
      lock (_sync)
      {
        // An Off without a duration still stops a pattern whose off phase or timed Off is showing.
        if (State == OutputLedColorType.None && arguments.Duration != null) return;

        State = OutputLedColorType.None;
        _usedDuration += arguments.Duration ?? Timeout.InfiniteTimeSpan;
        // Only an untimed Off becomes the lasting state that timed patterns fall back to.
        if (arguments.Duration == null) _permanentState = State;
        // A timed Off lets OnTimer resume the stored On: for example, steady red On, then Off for
        // 2 s, shows None, and after 2 s OnTimer, seeing _duration at MaxValue, shows red again.
        _timer.Change(arguments.Duration ?? Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
      }
    }

    private void SetStateToPermanent(OutputLedColorType permanentState)
    {
      State = permanentState;
      _timer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
    }

    private void SetStateToTemporary(OutputLedColorType temporaryState, TimeSpan dueTime)
    {
      State = temporaryState;
      _timer.Change(dueTime, Timeout.InfiniteTimeSpan);
    }

    private void OnTimer(object state)
    {
      if (IsDisposed) return;

      lock (_sync)
      {
        if (_isAlternating)
        {
          if (State != _colorPrimary)
          {
            SetStateToTemporary(_colorPrimary, _durationPrimary);
            _usedDuration += _durationPrimary;
          }
          else
          {
            // Example: duration 1000 ms, primary 200 ms, alternate 300 ms, starting from None:
            // primary (used 200), alternate (500), primary (700), alternate (1000), primary
            // (1200), then 1200 >= 1000 reverts to _permanentState.
            if (_usedDuration >= _duration)
            {
              SetStateToPermanent(_permanentState);
              return;
            }
            SetStateToTemporary(_colorAlternating, _durationAlternating);
            _usedDuration += _durationAlternating;
          }
        }
        else
        {
          if (_duration == TimeSpan.MaxValue)
          {
            SetStateToPermanent(_colorPrimary);
            _permanentState = _colorPrimary;
          }
          else
          {
            if (_usedDuration >= _duration)
            {
              SetStateToPermanent(_permanentState);
              return;
            }

            // Timed steady color: from None, the primary color shows for the whole duration, and
            // the next tick finds _usedDuration equal to _duration and reverts.
            if (State != _colorPrimary)
            {
              SetStateToTemporary(_colorPrimary, _duration);
              _usedDuration += _duration;
            }
            else State = OutputLedColorType.None;
          }
        }
      }
    }
  }
}
