/*
 * Reads the controller's full state with one "state" get request and flattens it into a
 * PercoStateCollection of StateOutput records. GetPercoStates sends the request through the
 * inherited PushMessage, then chains the lazy iterator helpers with Concat in a fixed order: exdev
 * devices, readers, pads, and last a single root record. Each helper turns one section of the
 * StateV2_5 reply into outputs keyed by a number and a type string. A null section yields nothing,
 * and nothing is computed until ToArray enumerates the chain.
 */
using Microsoft.Extensions.Logging;
using dralaria.driver.perco.module.api.model.v2_5.states;
using dralaria.driver.perco.module.services.api.api_v3;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v3;
using dralaria.driver.perco.module.services.transports.models.v3.states;
using Exdev = dralaria.driver.perco.module.services.transports.models.v3.states.Exdev;

namespace dralaria.driver.perco.module.services.api.api_v2_5;

internal sealed class StateApi : BaseApi, IStateApi
{
    public StateApi(ILogger logger, PercoTransport transport) : base(logger, transport)
    {
    }

    public async ValueTask<ApiResult<PercoStateCollection>> GetPercoStates(CancellationToken token)
    {
        var command = new GetCommand
        {
            Get = "state"
        };

        // The command's Get value is also the first argument to PushMessage, and the reply is
        // typed as StateResult wrapping StateV2_5.
        var result = await this.PushMessage<StateResult<StateV2_5>>(
            command.Get,
            command, token);

        var state               = result.State;
        var statesBuilder = Enumerable.Empty<StateOutput>();

        // The order of the Concat calls sets the order of records in the collection, and the
        // helpers run only when ToArray enumerates them.
        statesBuilder = statesBuilder
            .Concat(getExtdevState(state.Exdev))
            .Concat(getReaderState(state.Reader))
            .Concat(getPadState(state.Pad))
            .Concat(getRootState(state));

        return new ApiResult<PercoStateCollection>(
            isOk: true,
            data: new PercoStateCollection(statesBuilder.ToArray()));
    }


    /// <summary>
    /// Emits one record for the controller itself, carrying the CoverOn flag under the state name
    /// "CRACKED".
    /// </summary>
    private IEnumerable<StateOutput> getRootState(StateV2_5 state)
    {
        yield return new StateOutput(-1, @"DRALARIA_PERCO", -1,
            new State("CRACKED", state.CoverOn)
        );
    }

    private IEnumerable<StateOutput> getExtdevState(Exdev[]? exdevs)
    {
        if (exdevs is null)
        {
            yield break;
        }

        // A device is skipped when every PhysicalState entry is null or empty. It is also skipped
        // when PhysicalState is an empty array, because Any then returns false.
        var existedExdevState = exdevs.Where(x => x.PhysicalState.Any(a => !string.IsNullOrEmpty(a)));

        foreach (var exDev in existedExdevState)
        {
            // Numbers 0 to 3 go out as DRALARIA_PERCO_EXEC with id Number + 1, so 2 gives 3.
            // Higher numbers go out as DRALARIA_PERCO_READER with id Number + 5, so 4 gives 9.
            if (exDev.Number < 4)
            {
                if (exDev.Alarm)
                {
                    yield return new StateOutput(exDev.Number + 1, @"DRALARIA_PERCO_EXEC", -1,
                        new State("ALARM", true)
                    );
                }
                else
                {
                    yield return new StateOutput(exDev.Number + 1, @"DRALARIA_PERCO_EXEC", -1,
                        new State("NORM", true)
                    );
                }

                // Emits two sub-records, indexes 0 and 1, each with the uppercased access, unlock
                // and physical state at that index. AccessState, UnlockState and PhysicalState
                // each need at least two entries, or the indexing throws.
                for (var i = 0; i < 2; i++)
                {
                    yield return new StateOutput(exDev.Number + 1, @"DRALARIA_PERCO_EXEC", i,
                        new State(exDev.AccessState[i].ToUpper(), true),
                        new State(exDev.UnlockState[i].ToUpper(), true),
                        new State(exDev.PhysicalState[i].ToUpper(), true)
                    );
                }
            }
            else
            {
                yield return new StateOutput(exDev.Number + 5, @"DRALARIA_PERCO_READER", -1,
                    new State(exDev.Link.ToUpper(), true)
                );
            }
        }
    }

    private IEnumerable<StateOutput> getReaderState(Reader[]? readers)
    {
        if (readers is null)
        {
            yield break;
        }

        // The number is the array position taken before filtering, so skipped readers leave gaps.
        // Readers at positions 0 and 2, with an empty Type at 1, yield ids 1 and 3.
        var existedReadersState = readers
            .Select((x, i) => (Number: i, Reader: x))
            .Where(x => !string.IsNullOrEmpty(x.Reader.Type));

        foreach (var obj in existedReadersState)
        {
            yield return new StateOutput(obj.Number + 1, @"DRALARIA_PERCO_READER_OBJ", -1,
                new State(obj.Reader.Link.ToUpper(), true)
            );
        }
    }

    private IEnumerable<StateOutput> getPadState(Pad[]? pads)
    {
        if (pads is null) yield break;

        foreach (var io in pads)
        {
            // Any non-zero Value, negative ones included, maps to ACTIVE.
            var state = io.Value == 0 ? "NORM" : "ACTIVE";
            yield return new StateOutput(io.Number + 1, "DRALARIA_PERCO_PAD", -1,
                new State(state, true)
            );
        }
    }
}
