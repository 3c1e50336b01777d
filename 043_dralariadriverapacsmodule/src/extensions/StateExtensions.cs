using dralaria.driver.apacs.module.consts;
using dralaria.driver.apacs.module.models;
using dralaria.driver.apacs.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.extension;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.apacs.module.api;

namespace dralaria.driver.apacs.module.extensions
{
    /// <summary>
    /// Provide externsion methods for processing states.
    /// </summary>
    internal static class StateExtensions
    {
        /// <summary>
        /// Set initial state to all node and nodes of it.
        /// </summary>
        /// <param name="rootNode">Current root node.</param>
        internal static IEnumerable<IState> SetInitialStates(this RootNode<IApacsApi> rootNode, IStringLocalizer localizer, ILogger logger)
        {
            // Only nodes whose state actually changed contribute their states, so a unit already
            // showing unknown adds nothing to the result.
            var result = new List<IState>();
            foreach (var unit in rootNode.GetNodes())
            {
                var operationResult = unit.SetState(localizer, logger, "STATE_UNKNOWN");

                if (operationResult)
                {
                    result.AddRange(unit.ListCurrentStates.StatesCollection);
                }
            }

            return result;
        }

        /// <summary>
        /// Set state of node to connected for specified apacs object and it's childrens(only RootNode, Controllers, Terminals, Devices).
        /// </summary>
        /// <param name="rootNode">Current root node.</param>
        /// <param name="apacsObject">Object for processing.</param>
        internal static IStates UpdateStateOnConnected(this RootNode<IApacsApi> rootNode, ApacsObject apacsObject, IStringLocalizer localizer, ILogger logger)
        {
            // Both keys are required up front; the class id is read only for units with a status
            // code, but a missing one fails every connect.
            if (!apacsObject.Settings.ContainsKey("param_sys_addr_id"))
            {
                throw new InvalidOperationException("param_sys_addr_id cannot be null or zero");
            }

            if (!apacsObject.Settings.ContainsKey("param_str_class_id"))
            {
                throw new InvalidOperationException("param_str_class_id cannot be null or zero");
            }

            // The cast assumes the setting holds a string; any other stored type throws an
            // InvalidCastException here.
            var sysAddr = (string)apacsObject.Settings["param_sys_addr_id"];
            // A system address with no matching unit means the configuration is stale, so this
            // throws rather than returning null.
            var unit = rootNode.GetUnitBySysAddr(sysAddr) ?? throw new NotActualConfigurationException(sysAddr);
            var operationResult = false;
            // Units carrying a status code get their state from the server's status and class id;
            // others only know connected or not.
            if (unit.HasStatusCodeParametr())
            {
                // bCurrStatus must be present and boxed as int whenever the unit has a status
                // code, or the lookup or cast throws.
                var bCurrStatus = (int)apacsObject.Settings["bCurrStatus"];
                var strClassId = (string)apacsObject.Settings["param_str_class_id"];
                var state = ApacsStates.GetState(strClassId, bCurrStatus);
                operationResult = unit.SetState(localizer, logger, state);
            }
            else
            {
                operationResult = unit.SetState(localizer, logger, "STATE_CONNECTED");
            }

            // Null tells the caller the unit was already in this active state and there is nothing
            // to publish.
            if (!operationResult)
            {
                return null;
            }

            return unit.ListCurrentStates;
        }

        /// <summary>
        /// Set state of node to disconnected for specified unit.
        /// </summary>
        /// <param name="rootNode">Current root node.</param>
        /// <param name="unit">Unit for processing.</param>
        internal static IStates UpdateStateOnDisconnected(this RootNode<IApacsApi> rootNode, IUnit unit, IStringLocalizer localizer, ILogger logger)
        {
            // A unit with a status code falls back to unknown, since losing the link says nothing
            // about its real status; plain units report no connection.
            var state = unit.HasStatusCodeParametr() ? "STATE_UNKNOWN" : "STATE_NO_CONNECTION";
            var operationResult = unit.SetState(localizer, logger, state);
            if (!operationResult)
            {
                return null;
            }

            return unit.ListCurrentStates;
        }

        /// <summary>
        /// Update state of node for specified notify and it's childrens(only RootNode, Controllers, Terminals, Devices).
        /// </summary>
        /// <param name="rootNode">Current root node.</param>
        /// <param name="notify">Notify for processing.</param>
        internal static IEnumerable<IState> UpdateState(this RootNode<IApacsApi> rootNode, ApacsNotify notify, IStringLocalizer localizer, ILogger logger)
        {
            var result = new List<IState>();
            // Class id and address are mandatory, but a notify with no new values or for an
            // unknown unit is ignored with an empty result.
            if (string.IsNullOrEmpty(notify.strClassID))
            {
                throw new InvalidOperationException("strClassID cannot be null or zero");
            }

            if (string.IsNullOrEmpty(notify.sysAddrID))
            {
                throw new InvalidOperationException("sysAddrID cannot be null or zero");
            }

            if (notify.newValues == null)
            {
                return result;
            }

            var unit = rootNode.GetUnitBySysAddr(notify.sysAddrID);

            if (unit == null)
            {
                return result;
            }

            var state = ApacsStates.GetState(notify.strClassID, notify.newValues.bCurrStatus);

            // Only children without their own status code follow the parent's health; children
            // with a status code keep their own notifications.
            var childrens = unit.GetChildrenWithoutStatusCodeOfUnit();

            var isConnected = ApacsStates.CheckHealthByState(state);
            var childrenState = isConnected ? "STATE_CONNECTED" : "STATE_NO_CONNECTION";

            // Children are updated before the parent, so the result lists child states first and
            // the parent's last.
            foreach (var child in childrens)
            {
                var operationResult = child.SetState(localizer, logger, childrenState);
                if (operationResult)
                {
                    result.AddRange(child.ListCurrentStates.StatesCollection);
                }
            }

            // The parent takes the detailed state, while its plain children receive only the
            // derived connected or no-connection state.
            var operationResultForRoot = unit.SetState(localizer, logger, state);

            if (operationResultForRoot)
            {
                result.AddRange(unit.ListCurrentStates.StatesCollection);
            }

            return result;
        }

        /// <summary>
        /// Set state for specified apacsObject in root detect.
        /// </summary>
        /// <example>
        ///     STATE_UNKNOWN, STATE_CONNECTED, STATE_NO_CONNECTION
        /// </example>
        /// <param name="root">Current root node.</param>
        /// <param name="apacsObject">Object that need set state.</param>
        /// <param name="localizer">Current localization object.</param>
        /// <param name="logger">Current logger object.</param>
        /// <param name="state">State for setup.</param>
        /// <returns></returns>
        internal static IStates SetState(this RootNode<IApacsApi> root, ApacsObject apacsObject, IStringLocalizer localizer, ILogger logger, string state)
        {
            if (!apacsObject.Settings.ContainsKey("param_sys_addr_id"))
            {
                throw new InvalidOperationException("Not found object with param_sys_addr_id");
            }

            var sysAddr = (string)apacsObject.Settings["param_sys_addr_id"];
            var unit = root.GetUnitBySysAddr(sysAddr);

            if (unit == null)
            {
                throw new NotActualConfigurationException(sysAddr);
            }

            var operationResult = unit.SetState(localizer, logger, state);
            if (!operationResult)
            {
                return null;
            }

            return unit.ListCurrentStates;
        }

        /// <summary>
        /// Set new active state to unit when it is not active yet.
        /// </summary>
        /// <param name="unit">Current unit.</param>
        /// <param name="localizer">Current localization object.</param>
        /// <param name="logger">Current logger object.</param>
        /// <param name="newState">State for setup.</param>
        /// <returns>True when state was changed.</returns>
        internal static bool SetState(this IUnit unit, IStringLocalizer localizer, ILogger logger, string newState)
        {
            // Localization keys are the lower-case state codes; a missing translation is logged
            // but the state is still set, with an empty friendly name.
            var friendlyName = (string)localizer[newState.ToLower()];
            if (string.IsNullOrEmpty(friendlyName))
            {
                logger.LogError(ApacsConsts.LogId, "Translation dont found for key = " + newState.ToLower() + ". State = " + newState);
            }

            // Only an active state with the same code counts as unchanged; an inactive entry with
            // that code is replaced.
            var currentState = unit.ListCurrentStates.StatesCollection.FirstOrDefault(x => x.State == newState);
            if (currentState == null || !currentState.IsActive)
            {
                // The new state is built before the reset so it is not itself deactivated; reset
                // then marks every other active state inactive, leaving exactly one active state.
                var state = StateExtension.CreateState(unit, newState, friendlyName, true);
                unit.resetStates();
                unit.ListCurrentStates.Update(state);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets initial states for unit and all of it's children.
        /// </summary>
        /// <param name="unit">Current unit.</param>
        /// <param name="localizer">Current localization object.</param>
        internal static IStates GetInitialStates(this IUnit unit, IStringLocalizer localizer)
        {
            // Every unit in the subtree is forced to an active unknown state, regardless of what
            // it held before.
            return StateExtension.Concat(Array.Empty<IState>(), getInitializeStateForChildren(unit, localizer).ToArray());
        }

        private static IEnumerable<IState> getInitializeStateForChildren(IUnit unit, IStringLocalizer localizer)
        {
            IEnumerable<IState> result = Array.Empty<IState>();
            var state = StateExtension.CreateState(unit, "STATE_UNKNOWN", (string)localizer["STATE_UNKNOWN".ToLower()], true);
            unit.ListCurrentStates.Update(state);
            result = result.Append(state);

            foreach (var child in unit.GetChildren())
            {
                // Child results are prepended, so the deepest descendants come first and this
                // unit's own state last.
                result = getInitializeStateForChildren(child, localizer).Concat(result);
            }

            return result;
        }

        private static bool resetStates(this IUnit unit)
        {
            var changed = false;
            // This query is lazy and enumerates the collection that Update writes to inside the
            // loop.
            var activeStates = unit.ListCurrentStates.StatesCollection.Where(s => s.IsActive);

            foreach (var activeState in activeStates)
            {
                var inactiveState = StateExtension.CreateState(unit, activeState.State, activeState.FriendlyName, false);
                changed |= unit.ListCurrentStates.Update(inactiveState);
            }

            return changed;
        }
    }
}
