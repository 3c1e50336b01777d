/*
 * Driver node for one access point, holding the latest RubezhAccessPoint snapshot as its State.
 * Incoming actions are turned into calls on the shared Root client. ALLOW_ACCESS and DENY_ACCESS
 * confirm a pending request. REQUEST_ACCESS_A and REQUEST_ACCESS_B ask for passage from side a or
 * b. Any action listed in StrazhSets.AccessPointStates is sent as the point's new state, and other
 * actions are ignored here. evaluateState adds the point's own state to the base alert and warn
 * flags, and records IsGuarded, which StrazhDevice reads to decide whether an input sensor alarm
 * counts.
 */
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using SharpUtils;

namespace dralaria.driver.rubezh_strazh.run.Devices;


using api;
using dralaria.primitives.consts;
using dralaria.driver.rubezh_strazh.module.run.Utils;

internal class StrazhAccessPoint(Msg prms, ILogger log)
    : RubezhStrazhTreeBase<RubezhAccessPoint>(prms, log)
{
    public override UnitType Type => UnitType.DEVICE;

    internal string ApType => DrarerexParams.GetParam("ap_type");

    internal string Terra => DrarerexParams.GetParam("terra");

    internal string SideATerra => DrarerexParams.GetParam("side_a_terra");

    internal string SideBTerra => DrarerexParams.GetParam("side_b_terra");

    /// <summary>
    /// Written only inside evaluateState, so it changes only when the state is re-evaluated. While
    /// State is null it keeps its last value.
    /// </summary>
    internal bool IsGuarded { get; private set; }

    protected override async ValueTask onMessageAsync(Msg message, CancellationToken token)
    {
        // This is the message's own uuid parameter, not the node's UUID. For confirmations it
        // identifies the request being answered.
        var apUuid = message.GetParam("uuid");

        switch (message.Action)
        {
            case "ALLOW_ACCESS":
                // The Resolution texts match EventType.ALLOWED and EventType.FORBIDDEN. Here the
                // call is awaited but its result is not examined.
                await Client.PostAsync(new Confirmation
                        { RequestUuid = apUuid, Resolution = "ALLOWED" },
                    token: token);
                break;

            case "DENY_ACCESS":
                await Client.PostAsync(new Confirmation
                        { RequestUuid = apUuid, Resolution = "FORBIDDEN" },
                    token: token);
                break;

            case "REQUEST_ACCESS_A":
            case "REQUEST_ACCESS_B":
                // Fallback user and the highest possible privilege, used when the message's
                // user_id is not found in SPR.IntellectUsers.
                var userUuid = "58033a56-8898-4242-a99d-626957034865";
                var privLvl = int.MaxValue;

                var fromSide = message.Action == "REQUEST_ACCESS_B" ? "b" : "a";

                if (SPR.IntellectUsers.TryGetValue(message.GetParam("user_id"), out var user))
                {
                    userUuid = user.ExtendedParams.GetUuid();

                    // Takes the privilege from the user's extended parameter. If that value does
                    // not parse, int.MaxValue stays.
                    privLvl = int.TryParse(user.ExtendedParams["rubezh_strazh_privilege_level"], out var pl)
                        ? pl
                        : privLvl;
                }

                // A positive privilege_level in the message overrides both earlier sources; zero
                // or below keeps them. Example: the user's level is 3 and the message has 5, so 5
                // is sent; if the message has 0, 3 is sent.
                if (message.GetParamAsInt32("privilege_level") > 0)
                    privLvl = message.GetParamAsInt32("privilege_level");

                var req = new RequestAccess
                {
                    AccessPointUuid = UUID,
                    UserUuid = userUuid,
                    FromSide = fromSide,
                    CardCode = message.ToRubezhCode(),
                    Privilege = privLvl
                };

                var resp = await Client.PostAsync(req, token: token);
                
                // A failed response becomes an exception carrying the server message. The base
                // onMessage rewraps it into the CmdFailedFmt text.
                if (!resp.Success)
                    throw new(resp.Message);

                break;

            default:
                // Reset actions were already handled by the base class before this runs. Any
                // action that is not a known access point state ends here with no call.
                if (!StrazhSets.AccessPointStates.Contains(message.Action))
                    break;

                var stateResp = await Client.AccessPointSetStateAsync(UUID, message.Action, token);

                if (!stateResp.Success)
                    throw new(stateResp.Message);
                break;
        }
    }

    protected override IEnumerable<string> evaluateState()
    {
        foreach (var s in base.evaluateState())
            yield return s;

        // When State is null, as after ResetState, only the base ALERT and WARN entries are
        // produced.
        if (State is { } ap)
        {
            IsGuarded = ap.State == "GUARDED";
            yield return ap.State.ToString();
        }
    }
}
