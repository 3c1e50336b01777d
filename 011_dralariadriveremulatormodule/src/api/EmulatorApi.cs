/*
 * Emulates a device driver's API by turning commands into events: each command method builds an
 * ApiEvent carrying an event code such as ARM, OPENED or ALARM_ENDED, writes it to one shared
 * unbounded channel and returns an ApiResult whose message comes from the localizer. GetApiEvents
 * is the consuming side, polling that channel and yielding events until its token is cancelled; a
 * channel hands each item to one reader, so concurrent enumerations split the events between them.
 * forwardAction routes action names to the command methods and turns unknown names into an alarm
 * of type EMULATOR_PAD, while the Get* methods build emulated device objects named after their
 * address and GetTree mirrors the unit hierarchy. Open with a duration and Pass schedule a later
 * CLOSED event in the background, so they return before that event is written.
 */
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.emulator.module.api.models;
using dralaria.driver.emulator.module.units;
using Lock = dralaria.driver.emulator.module.units.Lock;

using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;

using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.emulator.module.api;

internal partial class EmulatorApi : IDisposable
{
    //     ██████  ██████ ████  ███  █████ ██████ ██    ███
    //     ██   ██ ██  ██ ██ ██ ███ ██  ██ ██     ██    ██
    //     ██   ██ ██      ██  █████  ██  ██ ██     ██    ██
    //     ██   ██ ██      ██   ███   ██  ██ ██     ██    ██
    //     ██   ██ █████  ████   ██   █████ █████   ██████ █████
  
  private readonly ILogger _logger;
  
  private readonly CancellationTokenSource _tokenSource = new ();
  
  /// <summary>
  /// Root of the unit hierarchy that GetTree walks; its settings also supply the server settings
  /// read in the constructor.
  /// </summary>
  private readonly IUnit _unit;
  private ISettings    _serverSettings;
  
  private IStringLocalizer _localizer;
  /// <summary>
  /// Takes a person uid and a token and resolves to whether that person is allowed; Verify awaits
  /// it before emitting its event.
  /// </summary>
  private readonly Func<string, CancellationToken, ValueTask<bool>> _verifyPerson;
  
  /// <summary>
  /// Shared by every event-producing method as writer and by GetApiEvents as reader; being
  /// unbounded, writes never wait for a consumer to catch up.
  /// </summary>
  private readonly Channel<ApiEvent> _eventChannel = Channel.CreateUnbounded<ApiEvent>();

  //     ██████  ██   ██ ███  █████ █ █   █  ███   ██████ ██   ██ █   █  ███  ██████ █████
  //     ██   ██ ██   ██  ██ ██     ██ ██  ██ ██      ██   ██   ██ ██  ██ ██    ██   ██
  //     ██████  ██   ██  ██  █████  ███   ██ ██      ██   █   █  ███   ██     ██   █████
  //     ██      ██   ██  ██     ██ ██ ██  ██ ██  █   ██    █ █   ██ ██  ██    ██   ██
  //     ██       █████  ███ ██████ █   █ █  ███ ██████ ███ █  █  █   █  ███ ██████  █████
  
  /// <summary>
  /// Creates the instance of EmulatorApi
  /// </summary>
  public EmulatorApi(
    ILogger                             logger,
    IUnit                              unit,
    IStringLocalizer                  localizer,
    Func<string, CancellationToken, ValueTask<bool>> verifyPerson)
  {
    _logger       = logger;
    _unit  = unit;
    _verifyPerson = verifyPerson;
    
    // Reads the server_settings entry from the unit's settings, passing a settings object built
    // from an empty dictionary as the default value.
    _serverSettings = _unit.Settings.Get<ISettings>("server_settings", new Dictionary<string, object>().CreateSettings());
    _localizer      = localizer;
  }
  
  /// <summary>
  /// Maps action name to its method
  /// </summary>
  /// <param name="action">ARM, ALARM, DISARM, OPEN, CLOSE etc.</param>
  internal ValueTask<ApiResult> forwardAction(string action, int address, string type, CancellationToken token, int priority = 0)
    => action switch
    {
      "ARM"          => Arm(address, type, token),
      "DISARM"       => Disarm(address, type, token),
      "ALARM"        => GenerateAlarm(address, type, priority, token),
      "HANDLE_ALARM" => HandleAlarm(address, type, token),
      "OPEN"         => Open(address, type, token),
      "CLOSE"        => Close(address, type, token),
      "BLOCK"        => Block(address, type, token),
      "UNBLOCK"      => Unblock(address, type, token),
      "ON"           => On(address, type, token),
      "OFF"          => Off(address, type, token),
      _              => GenerateAlarm(address, "EMULATOR_PAD", 0, token)
    };

  //     ██ ██    █████ ███  ████ ██████ █████ █  ██   ██    ███ ██   █████   ██  ██
  //     ██ ███   ██ ██ ████ ██ ██ ██     ██    ███    ██     ██ ██  ██  ██   ██ ██
  //     ██ ██ ██  ██ ██ ████ █   ██ ██   █████ ██ ██   ██    ██       ██    ██ ████
  //     ██ ██  ██ ██ ██ ██ ████ ██ ██ ██ ██    ██  ██  ██     ██   ██  ██   ██ ██
  //     ██ ██   ████ ██ ██  ██  █████ █ █████ ██   ██ ██      ███  █████    ██  ██
  
  /// <summary>
  /// returns IAsyncEnumerable of Events which come to WebServer
  /// </summary>
  public async IAsyncEnumerable<ApiEvent> GetApiEvents(string tkn, int port, [EnumeratorCancellation] CancellationToken token)
  {
    // Each pass of the outer loop delivers at most one event; the loop ends on cancellation or
    // when no event could be read before cancellation.
    while (!token.IsCancellationRequested)
    {
      ApiEvent ev;
      
      try
      {
        var canRead = false;
        
        // Polls with TryRead and a 100 ms pause instead of awaiting the reader, so an event can
        // wait up to about 100 ms before it is picked up; the inner loop stops as soon as an item
        // is read or the token is cancelled.
        while (!(canRead = _eventChannel.Reader.TryRead(out ev!)) && !token.IsCancellationRequested)
          await Task.Delay(100);
        
        // canRead is false only when cancellation stopped the polling, so enumeration ends without
        // yielding a default event.
        if (!canRead)
          break;
      }
      catch (OperationCanceledException e)
      {
        // Cancellation surfacing as an exception ends enumeration quietly instead of propagating
        // to the consumer.
        break;
      }
      
      // The yield sits outside the try because C# does not allow yield return inside a try block
      // that has a catch clause.
      yield return ev;
    }
  }
  
  // ████ ██████  █   ██ █  ██ ██████ █████ █     █     █████ ██ █   █   █████ ██████ ██ █  █  █████
  // █    ██      █   █   ██      ██ ██    ██     ██     ██    ██ ██  █  ██       ██ ██  ██ ██ ██
  // ███  ████    █ █ █  █ ██      ██ █     ██     ██     ██    ██  █ █  █ █     ██  ██ ██  ██  ███
  // █    ██       █ █   █  ██     ██ ██    ██     ██     ██    ██  █ █  █ ██    ██   ██ ████     ██
  // █    ██████   █   █  ██      ██ █████ █████  █████  █████ ██   █   █  █████ ██████ ██  ██  █████
  
  /// <summary>
  /// Intializes a new Pad instance
  /// </summary>
  public Task<Pad> GetFAS(string uid, int address, ISettings settings, CancellationToken token)
  {
    // An already cancelled token throws OperationCanceledException; otherwise the pad is built
    // synchronously and wrapped in a completed task, so address 7 gives a pad named "Sensor 7".
    token.ThrowIfCancellationRequested();
    return Task.FromResult(new Pad(uid, $"Sensor {address}", settings));
  }
  /// <summary>
  /// Intializes a new Lock instance
  /// </summary>
  public Task<Lock> GetACS(string uid, int address, ISettings settings, CancellationToken token)
  {
    // Same pattern as GetFAS; address 2 yields a lock named "Lock 2".
    token.ThrowIfCancellationRequested();
    return Task.FromResult(new Lock(uid, $"Lock {address}", settings));
  }

  /// <summary>
  /// Builds a TernLock the same way as GetACS; address 3 gives the name "TernLock 3".
  /// </summary>
  public Task<TernLock> GetTernACS(string uid, int address, ISettings settings, CancellationToken token)
  {
    token.ThrowIfCancellationRequested();
    return Task.FromResult(new TernLock(uid, $"TernLock {address}", settings));
  }
  /// <summary>
  /// Intializes a new Reader instance
  /// </summary>
  public Task<Reader> GetReader(string uid, int address, ISettings settings, CancellationToken token)
  {
    // Same pattern as the other factories; the name becomes "Reader {address}".
    token.ThrowIfCancellationRequested();
    return Task.FromResult(new Reader(uid, $"Reader {address}", settings));
  }

  /// <summary>
  /// Builds a TernReader like GetReader, named "TernReader {address}".
  /// </summary>
  public Task<TernReader> GetTernReader(string uid, int address, ISettings settings, CancellationToken token)
  {
    token.ThrowIfCancellationRequested();
    return Task.FromResult(new TernReader(uid, $"TernReader {address}", settings));
  }

  /// <summary>
  /// Intializes a new Fence instance
  /// </summary>
  public Task<Fence> GetFence(string uid, int address, ISettings settings, CancellationToken token)
  {
    // Same pattern; the name becomes "Fence {address}".
    token.ThrowIfCancellationRequested();
    return Task.FromResult(new Fence(uid, $"Fence {address}", settings));
  }
  /// <summary>
  /// Intializes a new Radar instance
  /// </summary>
  public Task<Radar> GetRadar(string uid, int address, ISettings settings, CancellationToken token)
  {
    // Same pattern; the name becomes "Radar {address}".
    token.ThrowIfCancellationRequested();
    return Task.FromResult(new Radar(uid, $"Radar {address}", settings));
  }
  
  /// <summary>
  /// Gets all devices as a tree
  /// </summary>
  public Task<VirtualUnit> GetTree(CancellationToken token)
  {
    token.ThrowIfCancellationRequested();
    // The tree is built synchronously from the current unit state and returned as a completed
    // task.
    return Task.FromResult(ToVirtualUnit(_unit));
  }

  /// <summary>
  /// Generates VirtualUnit tree
  /// </summary>
  private VirtualUnit ToVirtualUnit(IUnit unit)
  {
    // Append produces a lazy chain that ToArray materializes below, keeping children in the order
    // GetChildren returns them.
    IEnumerable<VirtualUnit> children = Array.Empty<VirtualUnit>();
    
    foreach (var child in unit.GetChildren())
    {
      // Recursion descends depth first, so each child's whole subtree is built before its next
      // sibling.
      children = children.Append(ToVirtualUnit(child));
    }

    // A unit with no address setting is reported with address -1.
    return new VirtualUnit
    (
      unit.Uid,
      unit.Name,
      unit.Settings.Get("address", -1),
      unit.ListCurrentStates,
      children.ToArray()
    );
  }

  //     █████   ███ █   █████ ██ █   █  ███ ██████ █ █████ ██████  ███ ██████ █████ ███ █████  ███ ██████ █   █ █   ██████ ██████ █████ █████
  //     █████  ██ ██ █   █████ ██ █   █ ██      ██ ███   ██ ██   █   ██   ██    █████  ██ █  █ ██   ██   █ █  █  █   ██   ██       ██ █████
  //     ██  █ ██   ██      █  ██  █ █  ██      ██ ██    ██ ██   █   ██   ███   ██  █  ██ █  █ ██   ██    █    █   ██   ██       ██ ███
  //     █████ ████████      █  ██  █ █  ██      ██ ████  ██ ██   █   ██   ██    █████  ██ █  █ ██   ██    █    █   ██   ██       ██ ██
  //     ██  ███    ██      █  ██   ██   ██      ██ ██    ██ ██   █   ██   ██    ██    ██    █  ███   ██    █   █ █  ██   ██       ██ █████
  
  //     ███ ██   █ ███  █   █  ███
  //     ███ ███  █  ██  █  ██ ██
  //     ███ █ █  █  ██ █ █  █   ██
  //     ███ █  █ █  ██ █  █  ██ ██
  //     ███ █   ██ ███ ██ ██  ██
  
  /// <summary>
  /// Generates alarm event on the system
  /// </summary>
  public async ValueTask<ApiResult> GenerateAlarm(int address, string type, int priority, CancellationToken token)
  {
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "ALARM",
      Priority               = priority
    };
    
    // An already cancelled token makes the write throw, so no result is returned and no event is
    // queued.
    await _eventChannel.Writer.WriteAsync(ev, token);
    // The localized command_success text acts as a composite format string whose {0} receives the
    // localized action word, here to_alarm; the other command methods repeat this with their own
    // key.
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["to_alarm"]));
  }

  /// <summary>
  /// Generates open event on the system
  /// </summary>
  public async ValueTask<ApiResult> Open(int address, string type, CancellationToken token)
  {
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "OPENED"
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["open"]));
  }

  /// <summary>
  /// Generates open event on the System for particular amount of seconds and closes
  /// </summary>
  public async ValueTask<ApiResult> Open(int address, string type, int time, CancellationToken token)
  {
    // Yield makes the method return to its caller asynchronously before scheduling the writes.
    await Task.Yield();
    
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "OPENED"
    };
    
    // Not awaited: the OPENED write and the follow-up close run in the background, so the result
    // below is returned before either has finished.
    _eventChannel.Writer.WriteAsync(ev, token).AsTask().ContinueWith(x =>
    {
      // ContinueWith runs whatever the delay's outcome, so a cancelled token ends the wait early
      // and CLOSED is still written; with time 3 and no cancellation, CLOSED follows OPENED after
      // about 3 seconds as a copy of the same event with only Ev changed.
      return Task.Delay(TimeSpan.FromSeconds(time), token).ContinueWith(_ => _eventChannel.Writer.TryWrite(ev with { Ev = "CLOSED" }));
    });

    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["open_once"]));
  }

  /// <summary>
  /// Generates close event on the System
  /// </summary>
  public async ValueTask<ApiResult> Close(int address, string type, CancellationToken token)
  {
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "CLOSED"
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["close"]));
  }

  /// <summary>
  /// Generates block event on the System
  /// </summary>
  public async ValueTask<ApiResult> Block(int address, string type, CancellationToken token)
  {
    // Blocking is reported with the event code LOCKED, unblocking with UNLOCKED.
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "LOCKED"
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["block"]));
  }

  /// <summary>
  /// Generates unblock event on the System
  /// </summary>
  public async ValueTask<ApiResult> Unblock(int address, string type, CancellationToken token)
  {
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "UNLOCKED"
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["unblock"]));
  }

  /// <summary>
  /// Generates HANDLE_ALARM event on the System
  /// </summary>
  public async ValueTask<ApiResult> HandleAlarm(int address, string type, CancellationToken token)
  {
    // Handling an alarm emits ALARM_ENDED rather than an event named after the action.
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "ALARM_ENDED"
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["handle_alarm"]));
  }

  /// <summary>
  /// Generates Pass event on the System
  /// </summary>
  public async ValueTask<ApiResult> Pass(int address, string internalType, string user_id, string card, string name, CancellationToken token, int serialId = 0)
  {
    // Yield returns control to the caller before the first write, as in the timed Open.
    await Task.Yield();
    
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = internalType,
      Ev                     = "OPENED"
    };
    
    // OPENED is awaited first so it always precedes ACCESS_IN in the channel.
    await _eventChannel.Writer.WriteAsync(ev, token);
    // This write is not awaited; a null user id or card becomes an empty string, while name and
    // serialId are passed as given.
    _eventChannel.Writer.WriteAsync(new ApiEvent()
    {
      Address      = address,
      InternalType = internalType,
      Ev           = "ACCESS_IN",
      UserId       = user_id   ?? string.Empty,
      SerialId     = serialId,
      CardId       = card      ?? string.Empty,
      UserName     = name
    }, token).AsTask().ContinueWith(x =>
    {
      // About 5 seconds after ACCESS_IN is queued, a copy of the OPENED event with Ev set to
      // CLOSED is written, or sooner if the token is cancelled, since the continuation runs either
      // way.
      return Task.Delay(TimeSpan.FromSeconds(5), token).ContinueWith(_ => _eventChannel.Writer.TryWrite(ev with { Ev = "CLOSED" }));
    });

    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["pass"]));
  }

  /// <summary>
  /// Generates SYS_INFO event on the System
  /// </summary>
  public async ValueTask GenerateEvent(int address, string type, string description, DateTime? time, CancellationToken token)
  {
    // Unlike the command methods this returns no ApiResult; a null time is replaced by the local
    // DateTime.Now.
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "SYS_INFO",
      Description            = description,
      WasOccured             = time ?? DateTime.Now
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
  }

  /// <summary>
  /// Sets the ARM state of a device
  /// </summary>
  public async ValueTask<ApiResult> Arm(int address, string type, CancellationToken token)
  {
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "ARM"
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
    return new ApiResult(true, string.Format(_localizer["command_success"],  _localizer["arm"]));
  }

  /// <summary>
  /// Sets the DISARM state of a device
  /// </summary>
  public async ValueTask<ApiResult> Disarm(int address, string type, CancellationToken token)
  {
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "DISARM"
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["disarm"]));
  }

  /// <summary>
  /// Sets ON state of a device Type
  /// </summary>
  public async ValueTask<ApiResult> On(int address, string type, CancellationToken token)
  {
    // ON is reported with the event code ACTIVE and OFF with NORMAL.
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "ACTIVE"
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["relay_on"]));
  }

  /// <summary>
  /// Sets OFF state of a device Type
  /// </summary>
  public async ValueTask<ApiResult> Off(int address, string type, CancellationToken token)
  {
    var ev = new ApiEvent
    {
      Address                = address,
      InternalType           = type,
      Ev                     = "NORMAL"
    };
    
    await _eventChannel.Writer.WriteAsync(ev, token);
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["relay_off"]));
  }

  /// <summary>
  /// Generates custom event
  /// </summary>
  public async ValueTask<ApiResult> GenerateCustomEvent(CustomEventRequest req, CancellationToken token)
  {
    // Copies the request's identifying fields under em_ keys so they travel with the event in
    // CustomSettings.
    var settings = new Dictionary<string, object>()
    {
      ["em_action_id"]       = req.Id,
      ["em_external_uid"]    = req.Uid,
      ["em_external_name"]   = req.Name,
      ["em_internal_type"]   = req.InternalType,
      ["em_ev_friendly_name"] = req.EvFriendlyName,
      ["em_ev_description"]  = req.Description
    };

    // Address is fixed at -1; the event carries its identity only in CustomSettings and
    // InternalType.
    var apiEvent = new ApiEvent()
    {
      InternalType   = req.InternalType,
      Address        = -1,
      Ev             = "GENERATE_CUSTOM_EVENT",
      CustomSettings = settings,
      WasOccured     = DateTime.Now
    };
    
    await _eventChannel.Writer.WriteAsync(apiEvent, token);
    return new ApiResult(true, string.Format(_localizer["command_success"], _localizer["custom_event"]));
  }

  public async ValueTask<ApiResult> Verify(int address, string personUid, CancellationToken token)
  {
    // The verification result decides both the event code and the localized message, so it is
    // awaited before anything is written.
    var isAllowed = await _verifyPerson(personUid, token);

    // The event uses the fixed type EMULATOR_VERIFIER and records the checked person uid as
    // UserId.
    var apiEvent  = new ApiEvent()
    {
      Address      = address,
      InternalType = "EMULATOR_VERIFIER",
      Ev           = isAllowed ? "ACCESS_GRANTED" : "ACCESS_DENIED",
      UserId       = personUid
    };
    
    await _eventChannel.Writer.WriteAsync(apiEvent, token);
    var result     = _localizer[isAllowed ? "access_granted" : "access_denied"];
    // Success is reported even when access is denied; the localizer's argument-taking indexer
    // formats command_success with the verify_person text, then "{0}: {1}" appends access_granted
    // or access_denied.
    return new ApiResult(true, string.Format("{0}: {1}", _localizer["command_success", _localizer["verify_person"]],  result));
  }

  public void Dispose()
  {
    // Cancels the source before disposing it; the channel itself is not completed here.
    _tokenSource.Cancel();
    _tokenSource.Dispose();
  }
}
