/*
 * Turns an action id string into one call on the controller client that the registry holds for the
 * target device. Whenever the client reports failure, it throws BioSmartException carrying the
 * device's address, port, the returned error code and the serial number. Read actions return a
 * value: the firmware version, a boxed tuple of current and maximum user count, or the serial
 * number. All other actions return null. An unknown id throws with
 * DriverConsts.UNKNOWN_ACTION_ERROR_CODE.
 */
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.consts;
using dralaria.driver.biosmart2.module.exceptions;
using dralaria.driver.biosmart2.module.sdk;
using dralaria.driver.biosmart2.module.service.db_models;

namespace dralaria.driver.biosmart2.module.api;

internal sealed class BioSmartApiCommandExecutor
{
    private readonly IControllerClientRegistry _registry;
    private readonly IBioSmartRepository _repository;

    public BioSmartApiCommandExecutor(IControllerClientRegistry registry, IBioSmartRepository repository)
    {
        _registry = registry;
        _repository = repository;
    }

    public async Task<object?> ExecuteCommandAsync(BaseBioSmartObject device, string actionId, Dictionary<string, object> actionSettings, CancellationToken cancellationToken)
    {
        // The client is fetched or created before the action id is checked. So even an unknown id
        // or ACT_GET_SERIAL_NUMBER goes through the registry first.
        var client = _registry.GetOrCreateClientForDevice(device);

        switch (actionId)
        {
            case "ACT_OPEN_RELAY":
                var (result1, errorCode1) = await client.OpenRelayAsync(device.SerialNumber, cancellationToken);
                if (!result1) throw new BioSmartException(device.Address, device.Port, errorCode1, device.SerialNumber);
                break;

            case "ACT_CLOSE_RELAY":
                var (result2, errorCode2) = await client.CloseRelayAsync(device.SerialNumber, cancellationToken);
                if (!result2) throw new BioSmartException(device.Address, device.Port, errorCode2, device.SerialNumber);
                break;

            case "ACT_GET_FIRMWARE_VERSION":
                var (result, firmwareVersion, errorCode) = await client.GetFirmwareVersionAsync(device.SerialNumber, cancellationToken);
                if (!result) throw new BioSmartException(device.Address, device.Port, errorCode, device.SerialNumber);
                return firmwareVersion;

            case "ACT_SET_TIME":
                // The target time is built from actionSettings by BioSmartTime, unlike
                // ACT_SET_TIME_NOW, which uses the host clock.
                var setUtcTimeNumber = new BioSmartTime(actionSettings);
                var dateTime = setUtcTimeNumber.ToDate();

                var (setTimeResult, setTimeErrorCode) = await client.SetTimeAsync(device.SerialNumber, dateTime, cancellationToken);
                if (!setTimeResult) throw new BioSmartException(device.Address, device.Port, setTimeErrorCode, device.SerialNumber);
                break;

            case "ACT_SET_TIME_NOW":
                // DateTime.Now is this host's local time, not UTC.
                var (setTimeResult2, setTimeErrorCode2) = await client.SetTimeAsync(device.SerialNumber, DateTime.Now, cancellationToken);
                if (!setTimeResult2) throw new BioSmartException(device.Address, device.Port, setTimeErrorCode2, device.SerialNumber);
                break;

            case "ACT_GET_USER_COUNT":
                var (getUserCountResult, currentUsers, maxUser, getUserCountErrorCode) = await client.GetUserCountAsync(device.SerialNumber, cancellationToken);
                if (!getUserCountResult) throw new BioSmartException(device.Address, device.Port, getUserCountErrorCode, device.SerialNumber);
                // Returned as a boxed value tuple, which callers must unpack as (current, max).
                return (currentUsers, maxUser);

            case "ACT_GET_SERIAL_NUMBER":
                // Answered from the model alone, with no call to the device.
                return device.SerialNumber;

            case "ACT_CLEAN_CONTROLLER":
                var (cleanResult, cleanControllerErrorCode) = await client.InitControllerAsync(device.SerialNumber, cancellationToken);
                if (!cleanResult) throw new BioSmartException(device.Address, device.Port, cleanControllerErrorCode, device.SerialNumber);
                // Runs only after the device reports a successful init, so a failed clean leaves
                // stored persons untouched. If this repository call throws, the device itself is
                // already cleared.
                await _repository.RemoveAllPersonsFromDevice(device.SerialNumber);
                break;

            default:
                throw new BioSmartException(device.Address, device.Port, DriverConsts.UNKNOWN_ACTION_ERROR_CODE, device.SerialNumber);
        }

        return null;
    }
}
