/*
 * Reads configuration by forwarding async result streams from inner train, train-analog, word and
 * timezone APIs. The train, analog and word methods pass each result on as soon as it arrives,
 * while timezones are gathered in full before any is yielded.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.lib.driver.interfaces;

namespace dralaria.driver.rubezh_08.module.services.api
{
    internal partial class RubezhApi : IRubezhApi, IRubezhBcpApi, IRubezhReadConfigApi, IRubezhChangeConfigApi, IRubezhPersonApi, IRubezhAccessLevelApi, IRubezhTimezoneApi, IRubezhControlApi, IRubezhTcoStateApi, IRubezhSuStateApi, IContextApi, IDisposable
    {
        /// <summary>
        /// The EnumeratorCancellation attribute lets a token supplied through WithCancellation
        /// reach the inner stream along with the argument.
        /// </summary>
        public async IAsyncEnumerable<ApiResult<Config>> GetConfigV0([EnumeratorCancellation] CancellationToken token = default)
        {
            await foreach (var t in _trainApi.GetConfig(token))
            {
                yield return t;
            }
        }
        public async IAsyncEnumerable<ApiResult<Config>> GetConfig([EnumeratorCancellation] CancellationToken token = default)
        {
            await foreach (var t in _trainAnalogApi.GetConfig(token))
                yield return t;
        }

        public async IAsyncEnumerable<ApiResult<RubezhWord>> GetWordConfig([EnumeratorCancellation] CancellationToken token = default)
        {
            await foreach (var t in _wordApi.GetConfig(token))
                yield return t;
        }

        public async IAsyncEnumerable<ApiResult<RubezhTimezone>> GetTimezonesConfig(CancellationToken token = default)
        {
            // Nothing is yielded until the inner stream completes, since the whole sequence is
            // buffered into a list first.
            var mandatories = await _timezoneApi.GetTimezones(token).ToListAsync(CancellationToken.None);

            foreach (var t in mandatories)
                yield return t;
        }
    }
}
