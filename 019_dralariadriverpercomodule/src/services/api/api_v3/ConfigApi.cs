/*
 * Sends configuration commands to an access-control device. Each public method builds a message,
 * often through AccessFactories, and sends it through the inherited PushMessage under a command
 * name. It then reduces the typed answer to an ApiResult by comparing a status string with "ok".
 * SetTime sends two messages in a fixed order. Every other method sends one.
 */
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.api.extensions;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v3.access;
using dralaria.driver.perco.module.services.transports.models.v3.config.system;
using dralaria.driver.perco.module.services.transports.models.v3.verify;
using dralaria.driver.perco.module.utils;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.api.api_v3;

internal sealed class ConfigApi : BaseApi, IConfigApi
{
    /// <summary>
    /// Status value expected in device answers. It is compared case-sensitively everywhere except
    /// in RebootDevice.
    /// </summary>
    private const string OK = "ok";

    public ConfigApi(ILogger logger, PercoTransport transport) : base(logger, transport)
    {
    }

    /// <summary>
    /// Both messages are always sent, timezone first. Success needs a nonzero time echo and a
    /// timezone answer of "ok". Exceptions from PushMessage are not caught here.
    /// </summary>
    public async Task<ApiResult> SetTime(DateTime dt, CancellationToken token)
    {
        var timeMessage = new module.services.transports.models.v3.config.system.TimeSet
                          {
                              Systime = new module.services.transports.models.v3.config.system.Systime()
                                        {
                                            Time = (ulong)dt.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalSeconds
                                        }
                          };

        // The timezone comes from the machine's current offset, not from the dt argument.
        var setGmtTimezoneMessage = AccessFactories.CreateSetTimezoneSettingsMessage(DateTimeExtensions.RevertedGmt(DateTimeOffset.Now));

        var timezoneResult = await PushMessage<SetGmtTimezoneResult>(setGmtTimezoneMessage.Set, setGmtTimezoneMessage, token);

        // A zero time in the answer counts as failure. The timezone answer is checked only after
        // that.
        if ((await PushMessage<TimeAnswer>(timeMessage.Set, timeMessage, token)).Systime.Time != 0)
        {
            if (timezoneResult.Answer.Settings == OK)
            {
                return new ApiResult(true, "", 0);
            }
        }

        // Failure here carries an empty message, unlike getApiResult's failure text.
        return new ApiResult(false, "", -1);
    }

    /// <summary>
    /// This is the only method that catches errors. Cancellation is logged as a warning and any
    /// other exception as an error. Both return a failed result instead of throwing.
    /// </summary>
    public async Task<ApiResult> RebootDevice(CancellationToken token)
    {
        var rebootMessage = new RebootCommand("reboot", new RebootCommand.RConfig());

        try
        {
            var transportResult = await PushMessage<RebootResponse>("reboot", rebootMessage, token);

            // A missing Result or RebootStatus counts as failure. The status match ignores case.
            return getApiResult(transportResult.Result?.RebootStatus?.Equals(OK, StringComparison.OrdinalIgnoreCase) ?? false);
        }
        catch (OperationCanceledException)
        {
            Logger.LogWarning(DriverConsts.LogId, "Reboot command was canceled by token.");

            return getApiResult(false);
        }
        catch (Exception ex)
        {
            Logger.LogError(DriverConsts.LogId, ex, "Failed to send reboot command via PushMessage.");

            return getApiResult(false);
        }
    }

    /// <summary>
    /// This overload uses the "exdev" command, while the reader-bound overloads use "exdev_dir".
    /// Both read ExdevDir.
    /// </summary>
    public async Task<ApiResult> Setup(IExecutor executor, CancellationToken token)
    {
        var executorMessage = AccessFactories.CreateReaderGeneralAccessMessage(executor);

        var executorResult = await PushMessage<ReaderGeneralAccessResult>("exdev", executorMessage, token);

        return getApiResult(executorResult.Answer.ExdevDir == OK);
    }

    /// <summary>
    /// All readers go in one message, so a single answer covers the whole set.
    /// </summary>
    public async Task<ApiResult> SetupVerify(IEnumerable<IExecutor> readers, CancellationToken token)
    {
        var verifyMessage = AccessFactories.CreateVerifyAclConfig(readers);

        var readerResult = await PushMessage<VerifyAclResult>(verifyMessage.Set, verifyMessage, token);

        return getApiResult(readerResult.Answer.VerifyAcl == OK);
    }

    /// <summary>
    /// The reader-bound overloads share one pattern: a factory message, the "exdev_dir" command,
    /// and success when ExdevDir equals "ok".
    /// </summary>
    public async Task<ApiResult> Setup(IAlcobaryer alcobaryer, IReader reader, string[][] verifies, CancellationToken token)
    {
        var gableMessage = AccessFactories.CreateExAlcobaryerMessage(alcobaryer, reader, verifies);

        var gableResult = await PushMessage<ExAlcobaryerResult>("exdev_dir", gableMessage, token);

        return getApiResult(gableResult.Answer.ExdevDir == OK);
    }

    public async Task<ApiResult> Setup(IExternalDevice externalDevice, IReader reader, string[][] verifies, CancellationToken token)
    {
        var message = AccessFactories.CreateExternalDeviceMessage(externalDevice, reader, verifies);

        var result = await PushMessage<ExDeviceResult>("exdev_dir", message, token);

        return getApiResult(result.Answer.ExdevDir == OK);
    }

    public async Task<ApiResult> Setup(IRemoteController remoteController, IReader reader, string[][] verifies, CancellationToken token)
    {
        var message = AccessFactories.CreateRemoteControllerMessage(remoteController, reader, verifies);

        var result = await PushMessage<ExRemoteControllerResult>("exdev_dir", message, token);

        return getApiResult(result.Answer.ExdevDir == OK);
    }

    /// <summary>
    /// A null verifies is passed to the factory unchanged.
    /// </summary>
    public async Task<ApiResult> Setup(IExecutor executor, IReader reader, string[][]? verifies = null, CancellationToken token = default)
    {
        var message = AccessFactories.CreateReaderControlMessage(executor, reader, verifies);

        var readerResult = await PushMessage<ReaderControlResult>("exdev_dir", message, token);

        return getApiResult(readerResult.Answer.ExdevDir == OK);
    }

    /// <summary>
    /// Success maps to code 0, and failure maps to code -1 with a fixed error text.
    /// </summary>
    private ApiResult getApiResult(bool isOk) =>
        isOk
            ? new ApiResult(true, "", 0)
            : new ApiResult(false, "Configuration upload error", -1);
}
