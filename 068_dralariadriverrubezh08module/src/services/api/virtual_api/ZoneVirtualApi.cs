/*
 * Derives a zone's state name from the active states of its TCO units. Each unit is mapped to an
 * index in an ordered priority table, and the highest index among the zone's units selects the
 * state name.
 */
using System.Collections.Immutable;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api.virtual_api;

internal class ZoneVirtualApi
{
    private readonly ILogger _logger;

    /// <summary>
    /// Order matters here because a later entry outranks an earlier one. For example, one unit at
    /// NORM (index 2) and another at FIRED (index 9) make the zone FIRED.
    /// </summary>
    internal List<(string state, string[] tcoStates)> TcoStatePriorities = new() {
        ("ARMED", ["STATE0101"]),
        ("READY", ["STATE0102", "STATE0404"]),
        ("NORM", ["STATE8301", "STATE0601", "STATE0301", "STATE0201", "STATE0801", "STATE0701"]),
        ("DETACHED", ["STATE8304", "STATE8308"]),
        ("NOT_READY", ["STATE0103", "STATE0802"]),
        ("TROUBLED", ["STATE0105", "STATE8300", "STATE8302", "STATE8303", "STATE8309","STATE830A","STATE090A", "STATE090B","STATE090C","STATE090D","STATE090E","STATE090F"]),
        ("LOSTED", ["STATE8305", "STATE8306"]),
        ("ATTENTIONED",["STATE0905", "STATE0304"]),
        ("ALARMED", ["STATE0104", "STATE0202", "STATE0604", "STATE0607"]),
        ("FIRED", ["STATE0904", "STATE0302"])
    };

    public ZoneVirtualApi(ILogger logger)
    {
        _logger = logger;
    }

    public string GetCurrentZoneState(IZoneUnit zone)
    {
        var tcoUnits = zone.GetNodes().OfType<ITcoUnit>().ToList();
        if (!tcoUnits.Any())
        {
            return "";
        }

        // If no unit has an active state listed in the table, the maximum is -1.
        // ElementAtOrDefault(-1) then yields the default tuple, so the method returns null instead
        // of an empty string.
        var maxCodeState = tcoUnits.Select(GetTcoPriority).Max();
        return TcoStatePriorities.ElementAtOrDefault(maxCodeState).state;
    }

    internal int GetTcoPriority(ITcoUnit tcoUnit)
    {
        // Active states are checked in collection order, and the index of the first one found in
        // the table is returned. This is not necessarily the highest-ranked of the unit's states.
        foreach (var state in tcoUnit.ListCurrentStates.StatesCollection.Where(x => x.IsActive))
        {
            for (int i = 0; i < TcoStatePriorities.Count; i++)
            {
                if (TcoStatePriorities[i].tcoStates.Contains(state.State))
                    return i;
            }
        }

        return -1; //Состояние не в списке, игнорирую
    }

}
