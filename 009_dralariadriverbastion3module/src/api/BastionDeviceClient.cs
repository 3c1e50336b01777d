/*
 * Sends per-device state queries and commands to the Bastion driver service. Each method first
 * ensures a valid token, then builds a fresh client on the manager's current channel, so a channel
 * replaced by Configure is used from the next call on. Server errors reach the caller as
 * RpcException, since nothing here catches them.
 */
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services;

namespace dralaria.driver.bastion3.module.api;

public class BastionDeviceClient(IBastionConnectionManager connectionManager) : IBastionDeviceClient
{
    private readonly IBastionConnectionManager _connectionManager = connectionManager;

    public async Task<DeviceState> GetDeviceStateAsync(int sdn, CancellationToken token)
    {
        await _connectionManager.EnsureAuthorizedAsync(token);
        var driverClient = new DriverInfoService.DriverInfoServiceClient(_connectionManager.Channel);
        var resp = await driverClient.GetDeviceStateAsync(new GetDeviceStateRequest { Sdn = sdn }, cancellationToken: token);
        return resp.State;
    }

    /// <summary>
    /// Отправка команды управления.
    /// </summary>
    public async ValueTask ExecuteCommandAsync(int sdn, int actionCode, string parameter, CancellationToken token)
    {
        await _connectionManager.EnsureAuthorizedAsync(token);
        var driverClient = new DriverInfoService.DriverInfoServiceClient(_connectionManager.Channel);
        // The action code and parameter string are passed through unchanged, and the method
        // returns once the unary call completes.
        await driverClient.ExecuteDeviceCommandAsync(new ExecuteDeviceCommandRequest
        {
            Sdn = sdn,
            ActionTypeCode = actionCode,
            Parameters = parameter
        }, cancellationToken: token);
    }
}
