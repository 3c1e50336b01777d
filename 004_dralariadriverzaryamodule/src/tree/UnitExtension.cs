/*
 * Helpers that build localized states with CreateState and apply them through
 * ListCurrentStates.Update, returning whether anything changed, plus readers for a unit's id and
 * address settings.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.zarya.module.tree;

internal static class UnitExtension {
    /// <summary>
    /// The non-short-circuit | always applies both updates. The result is true if either one
    /// changed.
    /// </summary>
    internal static bool SetConnected(this IUnit unit, IStringLocalizer localizer) => unit.ListCurrentStates.Update(
                   unit.CreateState(UnitBase.DISCONNECTED_UST,
            localizer[UnitBase.DISCONNECTED_UST.ToLower()], false)) |
               unit.ListCurrentStates.Update(unit.CreateState(UnitBase.CONNECTED_UST,
                   localizer[UnitBase.CONNECTED_UST.ToLower()], true));

    /// <summary>
    /// Marks DISCONNECTED active at WARNING level and clears CONNECTED, always applying both
    /// updates.
    /// </summary>
    internal static bool SetDisconnected(this IUnit unit, IStringLocalizer localizer) => unit.ListCurrentStates.Update(
                     unit.CreateState(UnitBase.DISCONNECTED_UST,
            localizer[UnitBase.DISCONNECTED_UST.ToLower()], true, AlarmLevel.WARNING)) |
                 unit.ListCurrentStates.Update(unit.CreateState(UnitBase.CONNECTED_UST,
                     localizer[UnitBase.CONNECTED_UST.ToLower()], false));

    /// <summary>
    /// Compares the given GUID with the root's config_guid setting as a string. A mismatch makes
    /// UNSYNCHRONIZED active and a match clears it. If the setting is null, any non-null GUID
    /// counts as a mismatch.
    /// </summary>
    internal static bool ValidateConfigUid(this RootNode<api.IZaryaApi> root, string configGuid,
        IStringLocalizer localizer) => configGuid != root.Settings[Root.CONFIG_GUID_PRM]?.ToString() ?
        root.ListCurrentStates.Update(root.CreateState(UnitBase.UNSYNCHRONIZED_UST,
            localizer["unsync"], true)) : root.ListCurrentStates.Update(root.CreateState(
            UnitBase.UNSYNCHRONIZED_UST,
            localizer["unsync"], false));

    internal static bool SetState(this IUnit unit, IStringLocalizer localizer, string state) =>
        unit.ListCurrentStates.Update(unit.CreateState(state,
            localizer[state.ToLower()], true));

    /// <summary>
    /// Returns -1 when the setting is absent.
    /// </summary>
    internal static int GetId(this IUnit u) => u.Settings.Get<int>(UnitBase.ID, -1);

    internal static int GetAddress(this IUnit u) => u.Settings.Get<int>(UnitBase.ADDRESS, -1);
}
