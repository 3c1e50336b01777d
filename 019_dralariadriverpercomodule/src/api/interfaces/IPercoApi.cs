/*
 * Entry contract for one Perco device. Connect streams booleans for the connection, and the
 * ValueTask getters hand out the partial APIs. Version is one of three protocol levels with values
 * 0 to 2. Supported is a flag set naming which partial APIs exist.
 */
namespace dralaria.driver.perco.module.api.interfaces;

public interface IPercoApi : IDisposable {
    PercoVersion Version { get; }
    SupportedAPI Supported { get; }
    IAsyncEnumerable<bool> Connect(ConnectionSettings settings, CancellationToken token);
    ValueTask<IEventApi> GetEventApi(CancellationToken token);
    ValueTask<IConfigApi> GetConfigApi(CancellationToken token);
    ValueTask<IStateApi> GetStateApi(CancellationToken token);
    ValueTask<ICommandApi> GetCommandApi(CancellationToken token);
    ValueTask<IVerifyApi> GetVerifyApi(CancellationToken token);
    ValueTask<IPersonApi> GetPersonApi(CancellationToken token);
    ValueTask<IGrubberApi> GetGrubberApi(CancellationToken token);
}

public enum PercoVersion : int {
    V2 = 0,
    V2_5 = 0+1,
    V3 = 0+2,
}

[Flags]
public enum SupportedAPI {
    Event = 1,
    State = 1<<1,
    Grubber = 1<<2,
    Config = 1<<3,
    Verify = 1<<4,
    Person = 1<<5,
    /// <summary>
    /// Command is Verify|Person = 48, and Monitoring is Event|State|Grubber = 7. All adds Config
    /// (8) to reach 63, which covers all six single flags.
    /// </summary>
    Command = Verify | Person,
    Monitoring = Event | State | Grubber,
    All = Command | Monitoring|Config,
}
