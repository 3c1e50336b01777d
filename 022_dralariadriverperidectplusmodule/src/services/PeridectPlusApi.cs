/*
 * Builds one REST client from the HttpClient registered in the service provider and gives that
 * same client to every state, monitoring, command and Grubber wrapper it creates. Because the
 * client is shared, a connection change made in Connect applies to all of them. Connect reports
 * device reachability as an async stream, and Dispose releases the shared client.
 */
using AutoMapper;
using dralaria.driver.peridect_plus.exceptions;
using dralaria.driver.peridect_plus.lib.@internal;
using dralaria.driver.peridect_plus.module.api.@event;
using dralaria.driver.peridect_plus.module.api.impl;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.primitives.poco.models;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;

namespace dralaria.driver.peridect_plus.module.services
{
    public sealed class PeridectPlusApi : IPeridectPlusApi
    {
        private readonly ILogger _logger;
        private readonly IMapper _mapper;
        private RestApi _restApi;

        public PeridectPlusApi(
            IServiceProvider serviceProvider,
            ILoggerFactory lFactory,
            IStringLocalizer<PeridectPlusDriver> localizer,
            IMapper mapper
        )
        {
            _logger = lFactory.CreateLogger<PeridectPlusApi>();

            _mapper = mapper;

            // Construction fails with an internal CoreException when no HttpClient is registered,
            // instead of failing on the first request.
            HttpClient client = serviceProvider.GetService<HttpClient>() ?? throw new CoreException("HttpClient service is not available", CoreError.Internal);

            _restApi = new(client, _mapper, localizer, _logger);
        }

        /// <summary>
        /// Yields the result of a first version request. If that succeeded, it requests the version
        /// again every 3 seconds until a request fails, then yields false. Callers therefore see
        /// either a single false or true followed by false, and cancellation during the pause
        /// throws from the delay.
        /// </summary>
        public async IAsyncEnumerable<bool> Connect(RootSettings rootSettings, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
            // Repoints the shared REST client at the device in these settings before any request,
            // which affects every wrapper already handed out.
            _restApi.ChangeConnection(rootSettings);

            var result = await _restApi.GetVersion(token);

            var isOk = result.IsOK;

            yield return isOk;

            if (isOk)
            {
                result = await _restApi.GetVersion(token);

                while (result.IsOK)
                {
                    await Task.Delay(3000, token);

                    result = await _restApi.GetVersion(token);
                }

                yield return false;
            }
        }

        public IStateApi GetStateApi()
        {
            return new StateApi(_restApi, _logger);
        }

        public IMonitoringApi GetMonitoringApi()
        {
            return new MonitoringApi(_restApi, _logger);
        }

        public ICommandApi GetCommandApi()
        {
            return new CommandApi(_restApi, _logger);
        }

        public IGrubberApi GetGrubberApi()
        {
            // The Grubber wrapper gets its own new monitoring and state wrappers, both over the
            // same REST client.
            return new GrubberApi(GetMonitoringApi(), GetStateApi(), _logger);
        }

        public void Dispose()
        {
            _restApi.Dispose();
        }
    }
}
