/*
 * Polls the device for its current state and turns each reply into a flat stream of per-element
 * results. GetPercoStates sends the same "state" get command through the base class's PushMessage
 * on every loop pass and awaits a typed StateResult reply. It then hands the external device,
 * reader and pad arrays to three private iterators. Their outputs are concatenated in that order,
 * so each poll yields exdev results first, then readers, then pads. Polling repeats until the
 * token is cancelled.
 */
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v3;
using dralaria.driver.perco.module.api.models.v3.states;
using dralaria.primitives.primitives.connection_channels;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using System.Threading.Channels;

namespace dralaria.driver.perco.module.api.impl.api_v3
{
    /// <summary>
    /// API для получения состояний прибора. <br/>
    /// Работает на чтение и не отправляет команды и не влияет на
    /// состояния устройства.
    /// </summary>	
    public sealed class StateApi :
        BaseApi,
        IStateApi
    {
        /// <summary>
        /// API для получения состояний прибора. <br/>
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="writer"></param>
        /// <param name="reader"></param>
        public StateApi(
            ILogger logger,
            ChannelWriter<DataContainer<object>> writer,
            ChannelReader<RawJson> reader
            ) : base(logger, writer, reader)
        {


        }

        /// <summary>
        /// Получить состояния для PERCo. Получает в цикле до отмены.
        /// </summary>
        /// <param name="token"><see cref="CancellationToken"/></param>
        /// <returns><see cref="IAsyncEnumerable{State}"/></returns>
        public async IAsyncEnumerable<ApiResult<PercoState>> GetPercoStates(
            [EnumeratorCancellation] CancellationToken token)
        {
            // Built once and reused on every poll; its Get value is also passed as the first
            // argument to PushMessage.
            var command = new GetCommand()
            {
                Get = "state"
            };
            // Cancellation is checked only between polls; during a poll the token is passed to
            // PushMessage instead, and the EnumeratorCancellation attribute lets a token given
            // through WithCancellation reach this loop.
            while (!token.IsCancellationRequested)
            {
                StateResult<StateV3> rawExDev = await PushMessage<StateResult<StateV3>>(command.Get, command, token);
                var state = rawExDev.State;

                // These helpers are lazy iterators, so nothing in them runs until the Concat below
                // is enumerated; each yields nothing when its array is null.
                var exDevState = getExtdevState(state.Exdev);
                var readerState = getReaderState(state.Reader);
                var padState = getPadState(state.Pad);

                foreach (var item in Enumerable.Concat(Enumerable.Concat(exDevState, readerState), padState))
                    yield return item;
            }

        }

        private IEnumerable<ApiResult<PercoState>> getExtdevState(Exdev[] exdevs)
        {
            if (exdevs == null)
                yield break;

            // A device is reported only if at least one PhysicalState entry is non-empty; devices
            // whose entries are all null or empty are skipped.
            foreach (Exdev exDev in exdevs.Where(static x => x.PhysicalState.Any(static a => !string.IsNullOrEmpty(a))))
            {

                // Devices numbered 0 to 3 are reported as executors 1 to 4; any higher number is
                // reported as a reader offset by 5, so device 4 becomes reader 9.
                if (exDev.Number < 4)
                {
                    // Each executor first gets a whole-device entry, with element -1, that reads
                    // ALARM or NORM.
                    if (exDev.Alarm)
                        yield return new ApiResult<PercoState>(true, "", 0, new PercoState(exDev.Number + 1, "DRALARIA_PERCO_EXEC", -1, new[] { "ALARM" }));
                    else
                        yield return new ApiResult<PercoState>(true, "", 0, new PercoState(exDev.Number + 1, "DRALARIA_PERCO_EXEC", -1, new[] { "NORM" }));

                    for (byte lnum = 0; lnum < 2; lnum++)
                    {
                        var eSt = new PercoState(exDev.Number + 1, "DRALARIA_PERCO_EXEC", lnum, new[] { exDev.AccessState[lnum].ToUpper(), exDev.UnlockState[lnum].ToUpper(), exDev.PhysicalState[lnum].ToUpper() });
                        yield return new ApiResult<PercoState>(true, "", 0, eSt);
                    }
                }
                else
                {

                    yield return new ApiResult<PercoState>(true, "", 0, new PercoState(exDev.Number + 5, "DRALARIA_PERCO_READER", -1, new[] { exDev.Link.ToUpper() }));

                }

            }
        }
        private IEnumerable<ApiResult<PercoState>> getReaderState(Reader[] readers)
        {
            if (readers == null)
                yield break;

            // Reader numbers come from array position rather than a field: index 2 becomes reader
            // 3, and entries with an empty Type are skipped but still use up their index.
            foreach ((int r_num, Reader r) in readers.Select((x, i) => (i, x)).Where(static x => !string.IsNullOrEmpty(x.x.Type)))
            {
                yield return new ApiResult<PercoState>(true, "", 0, new PercoState(r_num + 1, "DRALARIA_PERCO_READER", -1, new[] { r.Link.ToUpper() }));

            }
        }

        private IEnumerable<ApiResult<PercoState>> getPadState(Pad[] pads)
        {
            if (pads == null)
                yield break;

            foreach (var tm in pads)
            {
                // A pad value of zero maps to NORM and any other value to ACTIVE; pads are
                // numbered from their Number field plus one.
                yield return new ApiResult<PercoState>(true, "", 0, new PercoState(tm.Number + 1, "DRALARIA_PERCO_PAD", -1, new[] { tm.Value == 0 ? "NORM" : "ACTIVE" }));
            }
        }



    }
}
