/*
 * Continuously polls the device for its state and turns each reply into a flat stream of
 * per-device state results until the token is cancelled. Each poll sends a "state" get command
 * through the BaseApi message channel and awaits the typed v2.5 reply. Three lazy helpers map the
 * external device, reader and pad arrays into successful results. Each result carries a
 * device-type tag and a 1-based id, and uses direction -1 for whole-device states.
 */
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.api_v3;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v3;
using dralaria.driver.perco.module.api.model.v2_5.states;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.api.models.v3.states;

using Microsoft.Extensions.Logging;

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Channels;

namespace dralaria.driver.perco.module.api.impl.api_v2_5;

public sealed class StateApi : BaseApi, IStateApi
{
    public StateApi(ILogger logger, ChannelWriter<DataContainer<object>> writer, ChannelReader<RawJson> reader) : base(logger, writer, reader)
    {
    }

    public async IAsyncEnumerable<ApiResult<PercoState>> GetPercoStates([EnumeratorCancellation] CancellationToken token)
    {
        // Cancellation is checked only between polls, and the token is also passed to PushMessage.
        // A new poll starts as soon as the consumer has taken the previous batch.
        while (!token.IsCancellationRequested)
        {
            var cmd = new GetCommand { Get = "state" };
            var result = await PushMessage<StateResult<dralaria.driver.perco.module.api.model.v2_5.states.StateV2_5>>(cmd.Get, cmd, token);

            dralaria.driver.perco.module.api.model.v2_5.states.StateV2_5 state = result.State;

            // Results always come out in the same order: external devices, then readers, then
            // pads. The helpers are iterators, so each item is built only as the consumer
            // enumerates.
            var exdevStates = getExtdevState(state.Exdev);
            var readerStates = getReaderState(state.Reader);
            var padStates = getPadState(state.Pad);


            foreach (var item in exdevStates.Concat(readerStates).Concat(padStates))
            {
                yield return item;
            }
        }
    }

    private IEnumerable<ApiResult<PercoState>> getExtdevState(Exdev[]? exdevs)
    {
        if (exdevs != null)
        {
            // A device whose physical state entries are all null or empty is skipped entirely.
            foreach (var exDev in exdevs.Where(x => x.PhysicalState.Any(a => !string.IsNullOrEmpty(a))))
            {
                // Numbers 0 to 3 are executors with id Number+1, so device 2 reports as executor
                // 3.
                if (exDev.Number < 4)
                {
                    if(exDev.Alarm){
                        yield return new ApiResult<PercoState>(true, "", 0, new PercoState(exDev.Number + 1, "DRALARIA_PERCO_EXEC", -1, new[] { "ALARM" }));
                    }else{
                       yield return new ApiResult<PercoState>(true, "", 0, new PercoState(exDev.Number + 1, "DRALARIA_PERCO_EXEC", -1, new[] { "NORM" })); 
                    }
                    
                    // Both directions, 0 and 1, are read, so the access, unlock and physical state
                    // arrays need at least two entries each. Each direction's result combines the
                    // three states, upper-cased.
                    for (int i = 0; i < 2; i++)
                    {
                        var result = new PercoState(exDev.Number + 1, "DRALARIA_PERCO_EXEC", i, new[] { exDev.AccessState[i].ToUpper(), exDev.UnlockState[i].ToUpper(), exDev.PhysicalState[i].ToUpper() });
                        yield return new ApiResult<PercoState>(true, "", 0, result);
                    }
                }
                else
                {
                    // Numbers 4 and above are reported as readers with id Number+5, so device 4
                    // becomes reader 9. Only their link state is included.
                    yield return new ApiResult<PercoState>(true, "", 0, new PercoState(exDev.Number + 5, "DRALARIA_PERCO_READER", -1, new[] { exDev.Link.ToUpper() }));
                }
            }
        }
    }

    private IEnumerable<ApiResult<PercoState>> getReaderState(Reader[]? readers)
    {
        if (readers != null)
        {
            // Reader ids come from the array position, not from a field. A skipped entry with an
            // empty Type still uses up its index, so the third entry is always reader 3.
            foreach (var (i, r) in readers.Select((x, i) => (i, x)).Where(x => !string.IsNullOrEmpty(x.x.Type)))
            {
                yield return new ApiResult<PercoState>(true, "", 0, new PercoState(i + 1, "DRALARIA_PERCO_READER", -1, new[] { r.Link.ToUpper() }));
            }
        }
    }

    private IEnumerable<ApiResult<PercoState>> getPadState(Pad[]? pads)
    {
        if (pads != null)
        {
            foreach (var item in pads)
            {
                // A pad value of 0 maps to NORM, and any other value, including negative ones,
                // maps to ACTIVE.
                yield return new ApiResult<PercoState>(true, "", 0, new PercoState(item.Number + 1, "DRALARIA_PERCO_PAD", -1, new[] { item.Value == 0 ? "NORM" : "ACTIVE" }));
            }
        }
    }
}
