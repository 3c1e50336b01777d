/*
 * Requests the controller's "state" snapshot through the transport and flattens it into one array
 * of StateOutput records. External devices come first, then readers, then pads, and one root entry
 * comes last. Each part is a lazy iterator, so no device is read until ToArray walks the
 * concatenation. A null device array yields nothing, so a snapshot that lacks a section still
 * produces the other entries.
 */
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v3;
using dralaria.driver.perco.module.services.transports.models.v3.states;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.perco.module.services.api.api_v3;

internal sealed class StateApi : BaseApi, IStateApi
{
    public StateApi(ILogger logger, PercoTransport transport) : base(logger, transport)
    {
    }

    public async ValueTask<ApiResult<PercoStateCollection>> GetPercoStates(CancellationToken token)
    {
        GetCommand stateCommand = new() { Get = "state" };
        var response = await PushMessage<StateResult<StateV3>>(stateCommand.Get, stateCommand, token);
        var state = response.State;
        // The order of the Concat calls fixes the order of the output array, with the root entry
        // always last.
        var states = getExtdevState(state.Exdev)
                    .Concat(getReaderState(state.Reader))
                    .Concat(getPadState(state.Pad))
                    .Concat(getRootState(state));

        // Success, an empty message and code 0 are set unconditionally here once the push has
        // returned.
        return new ApiResult<PercoStateCollection>(true, "", 0, new(states.ToArray()));
    }

    private IEnumerable<StateOutput> getRootState(StateV3 state)
    {
        // The root entry uses -1 for both number and index, and CRACKED carries the cover flag.
        yield return new StateOutput(-1, "DRALARIA_PERCO", -1, [
            new State("CRACKED", state.CoverOn)
        ]);
    }

    private IEnumerable<StateOutput> getExtdevState(Exdev[]? exdevs)
    {
        if (exdevs is null)
            yield break;

        // Devices whose physical-state entries are all null or empty are treated as absent and
        // skipped.
        var exDevs = exdevs.Where(x => x.PhysicalState.Any(a => !string.IsNullOrEmpty(a)));

        foreach (var exDev in exDevs)
        {
            // Numbers 0 to 3 are executive devices reported 1-based, and higher numbers are
            // reported as readers shifted by 5, so device 4 becomes reader 9.
            if (exDev.Number < 4)
            {
                if (exDev.Alarm)
                    yield return new StateOutput(exDev.Number + 1, "DRALARIA_PERCO_EXEC", -1, [new State("ALARM", true)]);
                else
                    yield return new StateOutput(exDev.Number + 1, "DRALARIA_PERCO_EXEC", -1, [new State("NORM", true)]);

                // Indices 0 and 1 are read from all three state arrays, so each array needs at
                // least two elements.
                for (int i = 0; i < 2; i++)
                {
                    var output = new StateOutput(exDev.Number + 1, "DRALARIA_PERCO_EXEC", i, [
                        new State(exDev.AccessState[i].ToUpper(), true),
                        new State(exDev.UnlockState[i].ToUpper(), true),
                        new State(exDev.PhysicalState[i].ToUpper(), true),
                    ]);
                    yield return output;
                }
            }
            else
            {
                yield return new StateOutput(exDev.Number + 5, "DRALARIA_PERCO_READER", -1, [
                        new State(exDev.Link.ToUpper(), true)
                    ]);
            }
        }
    }

    private IEnumerable<StateOutput> getReaderState(Reader[]? readers)
    {
        if (readers is null)
            yield break;

        // The index is captured before filtering, so a reader keeps its original position: for
        // [untyped, typed] the second is reported as 2.
        var rds = readers
                    .Select((x, i) => (i, x))
                    .Where(x => !string.IsNullOrEmpty(x.x.Type));

        foreach ((int i, var reader) in rds)
        {
            yield return new StateOutput(i + 1, "DRALARIA_PERCO_READER_OBJ", -1, [
                new State(reader.Link.ToUpper(), true)
            ]);
        }
    }

    private IEnumerable<StateOutput> getPadState(Pad[]? pads)
    {
        if (pads is null)
            yield break;

        foreach (var pad in pads)
        {
            // A value of 0 maps to NORM, and any other value, negatives included, maps to ACTIVE.
            string state = pad.Value == 0 ? "NORM" : "ACTIVE";
            yield return new StateOutput(pad.Number + 1, "DRALARIA_PERCO_PAD", -1, [
                new State(state, true)
            ]);
        }
    }
}
