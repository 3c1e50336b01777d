/*
 * Sends commands to a device and reports whether each one worked. Each method fills a command
 * object, sends it through PushMessage with the command's Control value as the awaited name, and
 * reads one field of the typed reply. The result is ApiResult(true, "", 0) when that field equals
 * "ok" and ApiResult(false, "", -1) for any other value. Open, Close, the alarm methods and
 * ChangeMode subtract one from the caller's address, so address 1 is sent as Number 0, while
 * Activate and Normalize send the address unchanged. Because all calls share the base semaphore,
 * commands on one instance run one after another.
 */
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model.v3.command;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.interfaces.resource;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace dralaria.driver.perco.module.api.impl.api_v3
{
  public class CommandApi : BaseApi, ICommandApi
  {
    public CommandApi(Microsoft.Extensions.Logging.ILogger logger, ChannelWriter<DataContainer<object>> writer, ChannelReader<RawJson> reader) : base(logger, writer, reader)
    {

    }

    /// <summary>
    /// Sets Pad.Activate to true, with the address and time passed through exactly as given.
    /// </summary>
    public async Task<ApiResult> Activate(byte address, int time, CancellationToken token)
    {
      var cmd = new InputCommand()
      {
        Pad = new Pad()
        {
          Activate = true,
          Number = address,
          Time = time
        }
      };
      var ans = await PushMessage<InputResult>(cmd.Control, cmd, token);
      if(ans!.Result.Pad == "ok") { return new ApiResult(true, "", 0); }
      return new ApiResult(false, "", -1);
    }

    /// <summary>
    /// Sends the same pad command as Activate, with Activate set to false.
    /// </summary>
    public async Task<ApiResult> Normalize(byte address, int time, CancellationToken token)
    {
      var cmd = new InputCommand()
      {
        Pad = new Pad()
        {
          Activate = false,
          Number = address,
          Time = time
        }
      };
      var ans = await PushMessage<InputResult>(cmd.Control, cmd, token);
      if (ans!.Result.Pad == "ok") { return new ApiResult(true, "", 0); }
      return new ApiResult(false, "", -1);
    }

    public Task<ApiResult> Arm(IZone zone, CancellationToken token)
    {
      throw new System.NotImplementedException();
    }

    public Task<ApiResult> ChangeMode(IReader reader, byte newMode, CancellationToken token)
    {
      throw new System.NotImplementedException();
    }

    /// <summary>
    /// Uses the same OpenCommand as Open with Action "close" and empty OpenTime and OpenType; for
    /// example, address 3 is sent as Number 2.
    /// </summary>
    public async Task<ApiResult> Close(int address, int direction, CancellationToken token)
    {
      var cmd = new OpenCommand()
      {
        Exdev = new Exdev()
        {
          Action = "close",
          Direction = direction,
          Number = address - 1,
          OpenTime = "",
          OpenType = ""
        }
      };
      var ans = await PushMessage<OpenResult>(cmd.Control, cmd, token);
      if (ans!.Result.Exdev == "ok") { return new ApiResult(true, "", 0); }
      return new ApiResult(false, "", -1);
    }

    public Task<ApiResult> Disarm(IZone zone, CancellationToken token = default)
    {
      throw new System.NotImplementedException();
    }

    /// <summary>
    /// Sends an AlarmCommand with Activate false. RaiseAlarm builds the same command with Activate
    /// true.
    /// </summary>
    public async Task<ApiResult> HandleAlarm(IExecutorConfig executor, CancellationToken token = default)
    {
      var cmd = new AlarmCommand()
      {
        Alarm = new Alarm()
        {
          Activate = false,
          Number = executor.Address - 1
        }
      };
      var ans = await PushMessage<AlarmResult>(cmd.Control, cmd, token);
      if (ans!.Result.Alarm == "ok") { return new ApiResult(true, "", 0); }
      return new ApiResult(false, "", -1);
    }

    public Task<ApiResult> HandleAlarm(IZone executor, CancellationToken token = default)
    {
      throw new System.NotImplementedException();
    }

    /// <summary>
    /// The time is given in seconds and sent as a millisecond string, so 5 becomes "5000" and the
    /// byte maximum of 255 becomes "255000". The type is sent as given.
    /// </summary>
    public async Task<ApiResult> Open(int address, int direction, byte time, string type, CancellationToken token = default)
    {
      var cmd = new OpenCommand()
      {
        Exdev = new Exdev()
        {
          Action = "open",
          Direction = direction,
          Number = address-1,
          OpenTime = (time*1000).ToString(),//задержка  в ms
          OpenType = type
        }
      };
      var ans = await PushMessage<OpenResult>(cmd.Control, cmd, token);
      if (ans!.Result.Exdev == "ok") { return new ApiResult(true, "", 0); }
      return new ApiResult(false, "", -1);
    }

    public async Task<ApiResult> RaiseAlarm(IExecutorConfig executor, CancellationToken token = default)
    {
      var cmd = new AlarmCommand()
      {
        Alarm = new Alarm()
        {
          Activate = true,
          Number = executor.Address - 1
        }
      };
      var ans = await PushMessage<AlarmResult>(cmd.Control, cmd, token);
      if (ans!.Result.Alarm == "ok") { return new ApiResult(true, "", 0); }
      return new ApiResult(false, "", -1);
    }

    /// <summary>
    /// The mode is sent as the enum member's name in lower case. The direction is passed through,
    /// and the executor address is reduced by one.
    /// </summary>
    public async Task<ApiResult> ChangeMode(IExecutorConfig executor, int direction, AccessMode newMode, CancellationToken token = default)
    {
      var cmd = new ModeCommand()
      {
        Acm = new Acm()
        {
          Number = executor.Address - 1,
          Direction = direction,
          AccessMode = newMode.ToString().ToLower()
        }
      };
      var ans = await base.PushMessage<ModeResult>(cmd.Control, cmd, token);
      if (ans!.Result.Acm == "ok") { return new ApiResult(true, "", 0); }
      return new ApiResult(false, "", -1);
    }    
  }
}
