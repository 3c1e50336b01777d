/*
 * Describes the device link. Through it a caller opens a port at a given speed, checks the
 * transport state, turns a stream of request bytes into a stream of packets, polls a unit's state
 * and loads configured devices. It also sends commands or channel toggles to a one-byte device
 * address. It extends IDisposable, so its owner disposes it when done.
 */
namespace dralaria.driver.forteza.module.interfaces;

using api;
using api.devices;
using lib.driver.abstraction;
using lib.driver.transport;
using primitives.poco.interfaces;

public interface IFortezaApi : IDisposable
{
	ValueTask<FortezaPacket> Connect(string port, int speed, CancellationToken token);

	ValueTask<TransportState> IsConnected(CancellationToken token);

	IAsyncEnumerable<FortezaPacket> Process(string port, int speed, IAsyncEnumerable<byte> requests, CancellationToken token);

	ValueTask<ExtendedState> CustomPollState(IUnit unit, RootNode<IFortezaApi> root,
											 Microsoft.Extensions.Localization.IStringLocalizer localizer, FortezaPacket packet,
											 List<string> newStates, CancellationToken token);

	IAsyncEnumerable<IFortezaDevice> LoadConfiguration(RootNode<IFortezaApi> root,
													   Microsoft.Extensions.Localization.IStringLocalizer localizer, CancellationToken token);

	/// <summary>
	/// The address is a single byte, so LianaDeviceUnit casts its int Address before calling.
	/// </summary>
	ValueTask SendActionToExecute(byte address, api.Proto.CmdCodes code, CancellationToken token);

	ValueTask SendActionToExecute(FortezaReact react, CancellationToken token);

	/// <summary>
	/// LianaDeviceUnit's channel methods ignore the returned byte list.
	/// </summary>
	ValueTask<List<byte>> EnableLianaChannel(byte address, byte chID, CancellationToken token);

	ValueTask<List<byte>> DisableLianaChannel(byte address, byte chID, CancellationToken token);
}
