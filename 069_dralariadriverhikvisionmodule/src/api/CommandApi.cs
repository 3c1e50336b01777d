/*
 * Sends arm, disarm, alarm-clearing, bypass and output commands for a unit to a security control
 * panel over its ISAPI control endpoints. Each method logs the request, creates a fresh client
 * from the factory with the stored connection settings, and builds a URL from the unit's address
 * or id and its device index. It then sends a PUT, with either no body or a JSON-style body naming
 * the unit's id. The only shared state is the three injected readonly fields, so calls need no
 * particular order.
 */
using dralaria.driver.hikvision.module.api.interfaces;
using dralaria.driver.hikvision.module.consts;
using dralaria.driver.hikvision.module.extensions;
using dralaria.driver.hikvision.module.models;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using System.Net.Http;

namespace dralaria.driver.hikvision.module.api
{
    /// <summary>
    /// Primary-constructor parameters are copied into readonly fields below, so one instance serves
    /// every command against the same connection.
    /// </summary>
    public class CommandApi(IHikvisionClientFactory clientFactory, ILogger logger, ConnectionSettings connectionSettings) : ICommandApi
    {
        /// <summary>
        /// Called once per command; no client is cached between calls.
        /// </summary>
        private readonly IHikvisionClientFactory _clientFactory = clientFactory;
        private readonly ConnectionSettings _connectionSettings = connectionSettings;
        private readonly ILogger _logger = logger;

        /// <summary>
        /// Stay and away arming differ only in the "ways" query value; both put the unit address in
        /// the path and send no body.
        /// </summary>
        public async Task StayArming(IUnit unit, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Stay arming. Address: {1}. Device index: {2}.", nameof(CommandApi), unit.GetAddress(), unit.GetDevIndex());
            // The client is disposed when the method returns, so each command opens and closes its
            // own client.
            using var client = _clientFactory.CreateClient(_connectionSettings);
            var url = $"/ISAPI/SecurityCP/control/arm/{unit.GetAddress()}?ways=stay&format=json&devIndex={unit.GetDevIndex()}";
            // The parsed ResponseStatus is awaited but discarded, so the caller gets no status
            // back from this method.
            await client.SendRequest<ResponseStatus>(HttpMethod.Put, url, null, token);
        }

        public async Task AwayArming(IUnit unit, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Away arming. Address: {1}. Device index: {2}.", nameof(CommandApi), unit.GetAddress(), unit.GetDevIndex());
            using var client = _clientFactory.CreateClient(_connectionSettings);
            var url = $"/ISAPI/SecurityCP/control/arm/{unit.GetAddress()}?ways=away&format=json&devIndex={unit.GetDevIndex()}";
            await client.SendRequest<ResponseStatus>(HttpMethod.Put, url, null, token);
        }

        public async Task Disarm(IUnit unit, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Disarm. Address: {1}. Device index: {2}.", nameof(CommandApi), unit.GetAddress(), unit.GetDevIndex());
            using var client = _clientFactory.CreateClient(_connectionSettings);
            var url = $"/ISAPI/SecurityCP/control/disarm/{unit.GetAddress()}?format=json&devIndex={unit.GetDevIndex()}";
            await client.SendRequest<ResponseStatus>(HttpMethod.Put, url, null, token);
        }

        /// <summary>
        /// Same shape as Disarm, with clearAlarm in the path instead of disarm.
        /// </summary>
        public async Task ClearAlarms(IUnit unit, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Clear alarms. Address: {1}. Device index: {2}.", nameof(CommandApi), unit.GetAddress(), unit.GetDevIndex());
            using var client = _clientFactory.CreateClient(_connectionSettings);
            var url = $"/ISAPI/SecurityCP/control/clearAlarm/{unit.GetAddress()}?format=json&devIndex={unit.GetDevIndex()}";
            await client.SendRequest<ResponseStatus>(HttpMethod.Put, url, null, token);
        }

        /// <summary>
        /// Unlike arming, the unit address is not in the path; the target is named by its id inside
        /// the request body.
        /// </summary>
        public async Task Bypass(IUnit unit, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Bypass. Address: {1}. Device index: {2}.", nameof(CommandApi), unit.GetAddress(), unit.GetDevIndex());
            using var client = _clientFactory.CreateClient(_connectionSettings);
            var url = $"/ISAPI/SecurityCP/control/bypass?format=json&devIndex={unit.GetDevIndex()}";
            // A one-item list, e.g. unit id 3 gives a DeviceList holding a single DeviceListItem
            // with id 3.
            var body = new DeviceList([
                new DeviceListItem(unit.GetId())
            ]);

            await client.SendRequest<ResponseStatus>(HttpMethod.Put, url, body, token);
        }

        /// <summary>
        /// Mirror of Bypass, sent to bypassRecover with the same one-item body.
        /// </summary>
        public async Task BypassRecover(IUnit unit, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Bypass recover. Address: {1}. Device index: {2}.", nameof(CommandApi), unit.GetAddress(), unit.GetDevIndex());
            using var client = _clientFactory.CreateClient(_connectionSettings);
            var url = $"/ISAPI/SecurityCP/control/bypassRecover?format=json&devIndex={unit.GetDevIndex()}";
            var body = new DeviceList([
                new DeviceListItem(unit.GetId())
            ]);

            await client.SendRequest<ResponseStatus>(HttpMethod.Put, url, body, token);
        }

        /// <summary>
        /// Outputs are addressed by unit id, not address, and the id appears both in the path and
        /// in the body list, although the debug log still reports the address.
        /// </summary>
        public async Task OpenOutput(IUnit unit, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Open output. Address: {1}. Device index: {2}.", nameof(CommandApi), unit.GetAddress(), unit.GetDevIndex());
            using var client = _clientFactory.CreateClient(_connectionSettings);
            var url = $"/ISAPI/SecurityCP/control/outputs/{unit.GetId()}?format=json&devIndex={unit.GetDevIndex()}";
            // The "open" or "close" string is the only difference between this body and
            // CloseOutput's.
            var body = new OutputsCtrlWrapper(new OutputsCtrl("open", new List<DeviceListItem>([new DeviceListItem(unit.GetId())])));
            await client.SendRequest<ResponseStatus>(HttpMethod.Put, url, body, token);
        }

        public async Task CloseOutput(IUnit unit, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "{0}: Close output. Address: {1}. Device index: {2}.", nameof(CommandApi), unit.GetAddress(), unit.GetDevIndex());
            using var client = _clientFactory.CreateClient(_connectionSettings);
            var url = $"/ISAPI/SecurityCP/control/outputs/{unit.GetId()}?format=json&devIndex={unit.GetDevIndex()}";
            var body = new OutputsCtrlWrapper(new OutputsCtrl("close", new List<DeviceListItem>([new DeviceListItem(unit.GetId())])));
            await client.SendRequest<ResponseStatus>(HttpMethod.Put, url, body, token);
        }
    }
}
