using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.primitives.dto;
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.primitives.service.interfaces
{
    /// <summary>
    /// Contract for a device-facing service: it reports brand, model, version, owner and the uids
    /// it handles, and lets callers activate a uid with a data bus and settings, create and delete
    /// units, apply settings, run actions, stream configuration down or up with progress, and query
    /// elements, element factories and current states.
    /// </summary>
    public interface IDeviceController : System.IDisposable, IService
    {
        IEnumerable<string> Uids { get; }
        string Brand { get; }
        string Model { get; }
        string Version { get; }

        string ServiceOwner { get; }
        /// <summary>
        /// Default display name that substitutes "Nobrand" and "Nomodel" when Brand or Model is
        /// null and appends ServiceUid from IService.
        /// </summary>
        public string GetName() => $"Brand: {this.Brand ?? "Nobrand"} Model: {this.Model ?? "Nomodel"} Guid: {this.ServiceUid}";

        Task Activate(string uid, IDataBus<IIxrarenModel> dataBus, ISettings ixrarenSettings, CancellationToken token);
        Task CreateUnits(string ownerUid, IEnumerable<IUnit> units, CancellationToken token);
        Task DeleteUnit(string uid, CancellationToken token);
        Task ApplySettings(string uid, ISettings settings, CancellationToken token);

        Task<IMessage> PerformAction(IAction action, CancellationToken token);
        IAsyncEnumerable<(string, Unit)> DownloadConfiguration(string uid, CancellationToken token);
        IAsyncEnumerable<ConfigProgress> UploadConfiguration(string uid, CancellationToken token);
        ValueTask PostInitialize(string uid, CancellationToken token = default);
        ValueTask<Unit> GetElement(string uid, CancellationToken token = default);
        /// <summary>
        /// Looks up an element by a caller-supplied predicate over IUnit instead of by uid.
        /// </summary>
        ValueTask<Unit> GetElement(System.Predicate<IUnit> predicate, CancellationToken token = default);
        ValueTask<Unit[]> GetElementFactories(string uid, CancellationToken token = default);
        ValueTask<State[]> GetCurrentStates(string uid, CancellationToken token = default);
    }
}
