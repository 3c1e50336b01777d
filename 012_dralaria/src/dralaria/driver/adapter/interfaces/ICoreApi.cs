/*
 * Declares the asynchronous core operations an adapter calls: making a device container, creating
 * or deleting units in it, and updating states from a meta provider and tree root.
 */
using dralaria.driver.adapter.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using DRAREREX.Misc;
using SharpUtils;
using System.Threading.Channels;

namespace dralaria.driver.adapter.interfaces;

public interface ICoreApi : IService
{
	/// <summary>
	/// The result pairs the new container with a Msg as a tuple.
	/// </summary>
	Task<(DeviceContainer, Msg)> CreateNewContainer(string id, string uid, string service, ISettings settings, CancellationToken token = default);
	Task<IUnit> CreateUnit(DeviceContainer container, Msg msg, ChannelWriter<Msg> sendMsg, CancellationToken token = default);
	/// <summary>
	/// Differs from the overload above only in taking an existing IUnit instead of a Msg as the
	/// source.
	/// </summary>
	Task<IUnit> CreateUnit(DeviceContainer container, IUnit msg, ChannelWriter<Msg> sendMsg, CancellationToken token = default);
	Task DeleteUnit(DeviceContainer container, string uid, CancellationToken token = default);
	Task<IStates> UpdateStates(IMetaProvider meta, TreeBase root, Msg msg, CancellationToken token = default);
}
