/*
 * Sends device configuration messages through the base class's PushMessage, which takes a message
 * name, a payload and a token, and awaits a typed answer. SetTime pushes a timezone message first,
 * then the current time, and succeeds only if both answers report success. Each Setup overload
 * builds its payload with AccessFactories and passes the answer's ExdevDir check against "ok" to
 * getApiResult.
 */
using System.Threading.Channels;

using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v3.config.system;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.api.models.v3.access;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.utils;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.api.impl.api_v3
{
    public sealed partial class ConfigApi(
        ILogger logger,
        ChannelWriter<DataContainer<object>> writer,
        ChannelReader<RawJson> reader) : BaseApi(logger, writer, reader), IConfigApi
    {
        /// <summary>
        /// Success marker that answer fields are compared against, case-sensitively.
        /// </summary>
        private const string OK = "ok";

        public async Task<ApiResult> SetTime(DateTime dt, CancellationToken token)
        {
            // The time is whole seconds since the Unix epoch in UTC. For example, 1970-01-01
            // 00:01:30.7 UTC gives 90.7, which the cast truncates to 90.
            var setTime = new TimeSet()
            {
                Systime = new()
                {
                    Time = (ulong)dt.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalSeconds
                }
            };
            // The timezone message is built from the local offset of DateTimeOffset.Now via
            // RevertedGmt and is awaited before the time message is sent.
            var timezone = AccessFactories.CreateSetTimezoneSettingsMessage(DateTimeOffset.Now.RevertedGmt());
            var timezoneResult = await PushMessage<SetGmtTimezoneResult>(timezone.Set, timezone, token);
            var setTimeResult = await PushMessage<TimeAnswer>(setTime.Set, setTime, token);
            // Success needs both a nonzero echoed time and a timezone answer of "ok". Every other
            // combination returns code -1 with an empty message.
            if (setTimeResult.Systime.Time != 0)
                if (timezoneResult.Answer.Settings == OK)
                    return new ApiResult(true, "", 0);
            return new ApiResult(false, "", -1);
        }

        public async Task<ApiResult> Setup(IExecutorConfig executor, CancellationToken token)
        {
            // Sends under the name "exdev", while the overloads that take a reader send under
            // "exdev_dir".
            var answ = await PushMessage<ReaderGeneralAccessResult>("exdev",
                AccessFactories.CreateReaderGeneralAccessMessage(executor), token);
            return getApiResult(answ.Answer.ExdevDir == OK);
        }

        public async Task<ApiResult> Setup(IAlcobaryer alcobaryer, IReader reader, string[][] verifies, CancellationToken token)
        {
            var answ = await PushMessage<ExAlcobaryerResult>("exdev_dir",
                AccessFactories.CreateExAlcobaryerMessage(alcobaryer, reader, verifies), token);
            return getApiResult(answ.Answer.ExdevDir == OK);
        }

        public async Task<ApiResult> Setup(IExternalDevice externalDevice, IReader reader, string[][] verifies, CancellationToken token)
        {
            var answ = await PushMessage<ExDeviceResult>("exdev_dir",
                AccessFactories.CreateExDeviceMessage(externalDevice, reader, verifies), token);
            return getApiResult(answ.Answer.ExdevDir == OK);
        }

        public async Task<ApiResult> Setup(IRemoteController remoteController, IReader reader, string[][] verifies, CancellationToken token)
        {
            var answ = await PushMessage<ExRemoteControllerResult>("exdev_dir",
                AccessFactories.CreateExRemoteControllerMessage(remoteController, reader, verifies), token);
            return getApiResult(answ.Answer.ExdevDir == OK);
        }

        public async Task<ApiResult> Setup(IExecutorConfig executor, IReader reader, CancellationToken token)
        {
            var answ = await PushMessage<ReaderControlResult>("exdev_dir",
                AccessFactories.CreateReaderControlMessage(executor, reader), token);
            return getApiResult(answ.Answer.ExdevDir == OK);
        }

        /// <summary>
        /// Turns the comparison into code 0 with an empty message, or code -1 with an upload error
        /// text.
        /// </summary>
        private ApiResult getApiResult(bool isOk)
        {
            if (!isOk)
                return new ApiResult(false, "Configuration upload error", -1);
            return new ApiResult(true, "", 0);
        }
    }
}
