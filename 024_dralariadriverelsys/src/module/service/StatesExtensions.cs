/*
 * Keeps each unit's current state list down to a single state that is not disabled, and reports
 * the lists that changed. Every path creates the state with a name localized from the lowercased
 * id. When Update reports a change, it disables every other state in the list. GetConnection
 * applies LINK_OK, GetInitialStates applies UNKNOWN across a whole subtree, and CreateStates
 * applies states received per SdkId.
 */
namespace dralaria.driver.elsys.module.service
{
    using dralaria.driver.elsys.module.api.api_models;
    using dralaria.driver.elsys.module.consts;
    using dralaria.primitives.@extension;
    using dralaria.primitives.poco.interfaces;
    using dralaria.primitives.poco.interfaces.messages;
    using Microsoft.Extensions.Localization;
    using Microsoft.Extensions.Logging;

    internal static class StatesExtensions
    {
        /// <summary>
        /// Returns true only when Update reports a change, and only then are the other states
        /// disabled. An unchanged state leaves the list as it was.
        /// </summary>
        internal static bool ChangeState(this IUnit unit, IStringLocalizer localizer, string id)
        {
            IState state = unit.CreateState(id, localizer[id.ToLower()], true);
            if(unit.ListCurrentStates.Update(state))
            {
                string[] except = unit.ListCurrentStates.StatesCollection.Where(x => x.State != id).Select(x => x.State).ToArray();
                unit.ListCurrentStates.DisableStates(except);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies LINK_OK to the unit and to each AX_ELSYS2_CTRL_GROUP node that GetNodes returns.
        /// It returns only the lists that changed, with the unit's list first.
        /// </summary>
        internal static IStates[] GetConnection(this Connection connectElement, IUnit unit, IStringLocalizer localizer)
        {
            IEnumerable<IStates> statesCollection = Array.Empty<IStates>();
            if (unit.ChangeState(localizer, "LINK_OK"))
            {
                statesCollection = statesCollection.Append(unit.ListCurrentStates);
            }

            foreach (IUnit device in unit.GetNodes(x => x.InternalType == "AX_ELSYS2_CTRL_GROUP"))
            {
                if (device.ChangeState(localizer, "LINK_OK"))
                {
                    statesCollection = statesCollection.Append(device.ListCurrentStates);
                }
            }

            List<IStates> states = new ();
            states.AddRange(statesCollection);
            return states.ToArray();
        }

        /// <summary>
        /// Not an iterator method, so the recursion and every update run at call time, not on
        /// enumeration. Children's lists precede their parent's: a root with one child A yields A's
        /// list, then the root's, when both change.
        /// </summary>
        internal static IEnumerable<IStates> GetInitialStates(this IUnit unit, IStringLocalizer localizer)
        {
            IEnumerable<IStates> statesCollection = Array.Empty<IStates>();

            foreach (IUnit device in unit.GetChildren())
            {
                statesCollection = statesCollection.Concat(GetInitialStates(device, localizer));
            }

            IState state = unit.CreateState("UNKNOWN", localizer["unknown"], true);
            if (unit.ListCurrentStates.Update(state))
            {
                string[] except = unit.ListCurrentStates.StatesCollection.Where(x => x.State != state.State).Select(x => x.State).ToArray();
                unit.ListCurrentStates.DisableStates(except);
                statesCollection = statesCollection.Append(unit.ListCurrentStates);
            }

            return statesCollection;
        }

        /// <summary>
        /// A device that changes state several times in one batch has its list appended once per
        /// change. A later state in the batch replaces an earlier one.
        /// </summary>
        internal static IIxrarenModel[] CreateStates(this ApiState[] events, ILogger logger, IUnit root, IStringLocalizer localizer)
        {
            IEnumerable<IIxrarenModel> statesCollection = Array.Empty<IIxrarenModel>();

            foreach (IGrouping<int, ApiState> group in events.GroupBy(x => x.SdkId))
            {
                IUnit? device = root.GetNode(x => x.Settings.Get("sdk_id", -1) == group.Key);
                if (device is null)
                {
                    logger.LogWarning(DriverConstants.LOG_ID, "[{address}] Device canot be found: {Key}", root.Settings.Get("address", string.Empty), group.Key);
                    continue;
                }

                foreach (ApiState oneEvent in group)
                {
                    IState state = device.CreateState(oneEvent.StateId, localizer[oneEvent.StateId.ToLower()], true);

                    if (device.ListCurrentStates.Update(state))
                    {
                        string[] except = device.ListCurrentStates.StatesCollection.Where(x => x.State != state.State).Select(x => x.State).ToArray();
                        device.ListCurrentStates.DisableStates(except);
                        statesCollection = statesCollection.Append(device.ListCurrentStates);
                    }
                }
            }

            List<IIxrarenModel> states = new ();
            states.AddRange(statesCollection);
            return states.ToArray();
        }
    }
}
