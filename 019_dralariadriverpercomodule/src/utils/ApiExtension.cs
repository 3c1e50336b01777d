/*
 * Turns raw Perco controller data into the unit model. GetEvent finds the unit an event belongs to
 * and gathers its settings: protocol version, card identifiers, person and confirmation UIDs. It
 * then builds a localized event whose description comes from getDescription. GetConnect and
 * GetState update a unit's current states and return the state list only when something changed,
 * otherwise null.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.services.perco;
using dralaria.lib.driver.extension;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.utils;

internal static class ApiExtension
{
    public static async Task<IEvent> GetEvent(
        this IUnit unit, IStringLocalizer localizer, PercoEvent ev,
        api.interfaces.ISession session, IDataProvider<Person> personProvider, ILogger logger,
        CancellationToken token)
    {
        using var grubberApi = await session.Api.GetGrubberApi(token);

        // Example: a DRALARIA_PERCO_EXEC event with Address 3 and Direction 1 picks the exec node
        // whose "address" setting is 3, then that node's child whose "direction" is 1. It falls
        // back to the exec node, and then to the root unit.
        var foundUnit = ev.ResourceType switch
        {
            "DRALARIA_PERCO" => unit,
            "DRALARIA_PERCO_EXEC" => getReaderUid(
                unit.GetNode(x => x.InternalType == ev.ResourceType && x.Settings.Get("address", -1) == ev.Address),
                ev.Direction),
            _ => unit.GetNode(x => x.InternalType == ev.ResourceType && x.Settings.Get("address", -1) == ev.Address)
        } ?? unit;

        var settings = new Dictionary<string, object?>
        {
            {"protocol_version", ev.ProtocolVersion } 
        }.CreateSettings();

        foreach (var v in ev.Cards.ToArray())
        {
            // Zero card values are skipped, so no identifier is created for them.
            if (v == 0)
                continue;
            var id = new Identifier<SmartCard>( $"{ev.PersonUid}/card.0", "card_0", new SmartCard(0, v.ToString(), "", ""));
            settings.SetIdentifier(id);
        }

        var personName = string.Empty;
        // A person UID found in the local provider goes into the settings. Otherwise only a name
        // looked up through the grubber API is kept, and it is added to the description alone. A
        // failed lookup just logs a warning.
        if (!string.IsNullOrWhiteSpace(ev.PersonUid))
        {
            if (await personProvider.Find(x => x.Uid == ev.PersonUid, token) != null)
                settings.SetPersonUid(ev.PersonUid);
            else
            {
                var response = await grubberApi.GetUsername(ev.PersonUid, token);
                if (response.IsOK)
                    personName = response.Result;
                else
                    logger.LogWarning(new EventId(108, "Perco S-30"), $"Unable to specify the username");
            }
        }

        if (ev.Confirmations.Length > 0)
        {
            // Null confirmations are skipped but keep their index. For [a, null, c], a goes to
            // slot 0 and c to slot 2.
            for (var i = 0; i < ev.Confirmations.Length; i++)
            {
                var uid = ev.Confirmations.Span[i];
                if (uid != null)
                    settings.SetConfirmationUid(uid, i);
            }
        }

        return foundUnit.CreateEvent(ev.HeadLine,
            localizer.GetEventLocalization(ev.ResourceType, ev.HeadLine),
            getDescription(ev, localizer, personName), settings, ev.Time);
    }

    public static IStates? GetConnect(this IUnit unit, IStringLocalizer localizer, ConnectionState st)
    {
        var disconnected = unit.CreateState("DISCONNECTED", (string)localizer[$"state_{unit.InternalType}_DISCONNECTED".ToLower()], !st.IsConnected);
        var connected = unit.CreateState("CONNECTED", (string)localizer[$"state_{unit.InternalType}_CONNECTED".ToLower()], st.IsConnected);
        // The non-short-circuit | makes both Update calls run, even when the first one already
        // reports a change.
        return unit.ListCurrentStates.Update(connected) | unit.ListCurrentStates.Update(disconnected) ? unit.ListCurrentStates : null;
    }

    public static IStates? GetState(this IUnit unit, IStringLocalizer localizer, PercoState st)
    {
        // Matches non-root children by type and by the "address" setting, with -1 passed as the
        // default.
        bool isChild(IUnit x)
            => x.InternalType != "DRALARIA_PERCO" && x.Settings.Get("address", -1) == st.ResourceId &&
               x.InternalType == st.ResourceType;

        // Exec resources with direction 0 or 1 must resolve to the matching direction child.
        // Unlike GetEvent, there is no fallback, so a missing child returns null.
        var unitFound = st.ResourceType switch
        {
            "DRALARIA_PERCO_EXEC" when st.Direction is 0 or 1 =>
                unit.GetNode(isChild)?.GetNode(x =>
                {
                    var dir = x.Settings.Get("direction", -1);
                    return dir == st.Direction;
                }),
            _ => unit.GetNode(isChild)
        };

        if (unitFound == null)
            return null;

        // Every state name is applied. The result is non-null if any SetState call returned
        // non-null.
        var updated = false;
        foreach (var name in st.States)
            updated |= (unitFound.SetState(localizer, name) != null);

        return updated ? unitFound.ListCurrentStates : null;
    }

    private static string getDescription(PercoEvent ev, IStringLocalizer localizer, string personName)
    {
        // Only protocol version 3 gives localized base text. Other versions start empty, so the
        // card text then begins with a space.
        var des = ev.ProtocolVersion switch
        {
            2 => "",
            3 => (string)localizer[$"perco_v3_ev_{ev.EventType}"],
            _ => "",
        };

        foreach (var v in ev.Cards.ToArray())
        {
            if (v == 0)
                continue;

            des = $"{des} {localizer["card"]} : {v}";
        }

        // The tuple is (time, place). Example: (false, true) appends only the place-violation
        // text.
        des = ev.Violations switch
        {
            (true, true) => $"{des} {localizer["time_violation"]} {localizer["place_violation"]}",
            ( _, true)   => $"{des} {localizer["place_violation"]}",
            (true, _)    => $"{des} {localizer["time_violation"]}",
            _ => des
        };
        
        if (!string.IsNullOrEmpty(personName))
            des = $"{des} ({personName})";

        return des;
    }

    /// <summary>
    /// Returns u's child whose "direction" equals dir, or u itself if none matches. A null u gives
    /// null.
    /// </summary>
    private static IUnit? getReaderUid(IUnit? u, int? dir)
       => u?.GetNode(x =>
         {
             var d = x.Settings.Get("direction", -1);
             return d == dir;
         }) ?? u;
}
