/*
 * Lists the commands a device unit can run through an IFortezaApi, each of which returns an
 * ApiResult; LianaDeviceUnit implements it.
 */
namespace dralaria.driver.forteza.module.interfaces;

using api;

public interface IFortezaCommandExecuter
{
	ValueTask<ApiResult> Arm(IFortezaApi api, CancellationToken token);

	ValueTask<ApiResult> Disarm(IFortezaApi api, CancellationToken token);

	ValueTask<ApiResult> WorkMode(IFortezaApi api, CancellationToken token);

	ValueTask<ApiResult> LearnMode(IFortezaApi api, CancellationToken token);

	ValueTask<ApiResult> SetPower(IFortezaApi api, CancellationToken token);

	ValueTask<ApiResult> UnsetPower(IFortezaApi api, CancellationToken token);

	ValueTask<ApiResult> RemoteControl(IFortezaApi api, CancellationToken token);

	/// <summary>
	/// LianaDeviceUnit throws NotSupportedException for this and for SetWorkMode, SetBrightness,
	/// Mode, Treshold and Setup, so callers must expect it.
	/// </summary>
	ValueTask<ApiResult> SetAdjustMode(IFortezaApi api, CancellationToken token);

	ValueTask<ApiResult> SetWorkMode(IFortezaApi api, CancellationToken token);

	ValueTask<ApiResult> SetBrightness(IFortezaApi api, int newBrightness, CancellationToken token);

	ValueTask<ApiResult> Mode(IFortezaApi api, CancellationToken token);

	/// <summary>
	///     Порог срабатывания IK/RB
	/// </summary>
	ValueTask<ApiResult> Treshold(IFortezaApi api, CancellationToken token);

	ValueTask<ApiResult> Setup(IFortezaApi api, CancellationToken token);
}
