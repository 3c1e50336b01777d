/*
 * Extension methods that bring device data into the unit tree's state and event model.
 * GetConnectionSettings checks the password and builds connection parameters from the root's
 * settings. The SetState overloads and SetDefState activate newly reported states on a unit's
 * ListCurrentStates and deactivate those no longer reported. They use the boolean from Update to
 * decide whether anything is published or returned. GetEvent routes a PUIEvent to the loop,
 * channel or root named by its loop and channel numbers, and number 0 selects flank events. Loops
 * and channels are found by their NUMBER setting and InternalType string.
 */
using dralaria.driver.st_perimetr.module.api.communication.exceptions;
using dralaria.driver.st_perimetr.module.api.interfaces;
using dralaria.driver.st_perimetr.module.api.models;
using dralaria.driver.st_perimetr.module.consts;
using dralaria.driver.st_perimetr.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.st_perimetr.module.extensions
{
    internal static class RootExt
    {
        /// <summary>
        /// The password must be all digits and at most four long. "12a" raises
        /// PasswordLettersException and "12345" raises PasswordLengthException. The regex needs at
        /// least one digit, so an empty password also raises PasswordLettersException, and a null
        /// one makes Regex.IsMatch throw ArgumentNullException.
        /// </summary>
        internal static ConnectionSettings GetConnectionSettings(this IUnit root)
        {
            var password = root.Settings.Get<string>(DriverParams.PASSWORD);

            if (!password.IsDigitString())
            {
                throw new PasswordLettersException("Password contains prohibited characters");
            }

            if (password.Length > 4)
            {
                throw new PasswordLengthException("Max length password 4 digit");
            }

            // Only TIMEOUT has an explicit default here, 50, and the argument order must match the
            // ConnectionSettings constructor.
            return new ConnectionSettings(
                                          root.Settings.Get<ushort>(DriverParams.CONNECTION_TYPE),
                                          root.Settings.Get<ushort>(DriverParams.TIMEOUT, 50),
                                          password,
                                          root.Settings.Get<string>(DriverParams.IP_ADDRESS),
                                          root.Settings.Get<ushort>(DriverParams.UDP_PORT),
                                          root.Settings.Get<string>(DriverParams.SERIAL_PORT));
        }

        /// <summary>
        /// An iterator: nothing is changed until the caller enumerates it. It walks the whole
        /// subtree, setting each unit to an active UNKNOWN state and its other states to inactive,
        /// and yields the state list of each unit whose UNKNOWN update reported a change.
        /// </summary>
        public static IEnumerable<IStates> SetDefState(
            this IUnit unit,
            IStringLocalizer localizer)
        {
            var state = unit.CreateState("UNKNOWN", localizer["UNKNOWN".ToLower()], true);

            // The PUI-32 root never gets UNKNOWN here, but the child loop below still visits its
            // children.
            if (unit.InternalType != "ST_PERIMETR_PUI_32")
            {
                // A unit whose Update returns false for UNKNOWN gets no deactivation pass and is
                // not yielded.
                if (unit.ListCurrentStates.Update(state))
                {
                    foreach (var currentState in unit.ListCurrentStates.StatesCollection.Where(x => x.State != state.State))
                    {
                        var oldState = unit.CreateState(currentState.State, localizer[currentState.State.ToLower()], false);

                        unit.ListCurrentStates.Update(oldState);
                    }

                    // This yields the unit's live ListCurrentStates object itself, not a snapshot.
                    yield return unit.ListCurrentStates;
                }
            }

            foreach (var innerUnit in unit.GetChildren())
            {
                foreach (var innerListStates in innerUnit.SetDefState(localizer))
                {
                    yield return innerListStates;
                }
            }
        }

        /// <summary>
        /// Sets the root's own state, deactivates its other active states and writes the updated
        /// list to the data bus. It also writes a matching event unless the state is UNKNOWN.
        /// Nothing is written if Update reports no change.
        /// </summary>
        public static async Task SetState(
            this RootNode<IStPerimetrApi> root,
            IStringLocalizer localizer,
            string state,
            CancellationToken token)
        {
            // The alarm level comes from the state name. For example, "CONNECTION_LOSS" gives
            // Alarm and an unlisted name gives Normal.
            var rootState = root.CreateState(state, localizer[state.ToLower()], true, state.GetAlarmLevel());
            var ev = root.CreateEvent(state, localizer[state.ToLower()]);

            if (root.ListCurrentStates.Update(rootState))
            {
                foreach (var obsoleteState in root.ListCurrentStates.StatesCollection.Where(x => x.State != state && x.IsActive))
                {
                    // Obsolete states keep their stored FriendlyName instead of being localized
                    // again.
                    var rootOldState = root.CreateState(obsoleteState.State, obsoleteState.FriendlyName, false);

                    root.ListCurrentStates.Update(rootOldState);
                }

                await root.DataBus.Write(root.ListCurrentStates, token);

                if (state != "UNKNOWN")
                {
                    await root.DataBus.Write(ev, token);
                }
            }
        }

        /// <summary>
        /// Applies a PUIState report to one loop or channel. Reported states become active, and
        /// active states missing from the report become inactive. It returns the affected states,
        /// or null when the target is not found or Update reports no change for any of them.
        /// </summary>
        public static IStates SetState(
            this IUnit unit,
            IStringLocalizer localizer,
            PUIState state)
        {
            // A loop report looks up the loop by Number. Any other report looks up the loop and
            // then the channel inside it by ChannelNumber. For example, Number 3 and ChannelNumber
            // 2 select channel 2 of loop 3. The -1 default keeps units without a NUMBER setting
            // from matching non-negative numbers.
            var changedUnit = state.InternalType == "ST_PERIMETR_LOOP"
                                  ? unit.GetNode(
                                                 x => x.Settings.Get<int>(DriverParams.NUMBER, -1) == state.Number &&
                                                      x.InternalType == "ST_PERIMETR_LOOP")
                                  : unit
                                      .GetNode(
                                               x => x.Settings.Get<int>(DriverParams.NUMBER, -1) == state.Number &&
                                                    x.InternalType == "ST_PERIMETR_LOOP")?
                                      .GetNode(
                                               x => x.Settings.Get<int>(DriverParams.NUMBER, -1) ==
                                                        state.ChannelNumber &&
                                                    (x.InternalType == "ST_PERIMETR_CHANNEL" ||
                                                     x.InternalType == "ST_PERIMETR_SEGMENT_CHANNEL"));

            if (changedUnit is null)
            {
                return null;
            }

            var isChanged = false;
            var obsoleteStates = new List<IState>();

            // Segment channels follow separate rules, set out in processSegmentLoopStates.
            if (changedUnit.InternalType != "ST_PERIMETR_SEGMENT_CHANNEL")
            {
                foreach (var st in state.States)
                {
                    var newState = changedUnit.CreateState(st, localizer[st.ToLower()], true, st.GetAlarmLevel());

                    if (changedUnit.ListCurrentStates.Update(newState))
                    {
                        isChanged = true;
                    }
                }

                foreach (var currentState in changedUnit.ListCurrentStates.StatesCollection
                    .Where(st => !state.States.Contains(st.State) && st.IsActive))
                {
                    // When a loop drops an event state such as ALARM, the same state is also
                    // cleared on the loop's child channels. Those cleared child states are
                    // collected so the result can include the children.
                    if (changedUnit.InternalType == "ST_PERIMETR_LOOP")
                    {
                        if (currentState.State.IsEventState())
                        {
                            obsoleteStates.AddRange(changedUnit.removeVibroChannelState(currentState.State, localizer));
                        }
                    }

                    var st = changedUnit.CreateState(
                                                     currentState.State,
                                                     localizer[currentState.State.ToLower()], false);

                    if (changedUnit.ListCurrentStates.Update(st))
                    {
                        isChanged = true;
                    }
                }
            }
            else
            {
                changedUnit.processSegmentLoopStates(state, localizer, ref isChanged);
            }

            // If a child was changed, the result joins the loop's states with all children's
            // states. Otherwise it holds only this unit's states. Without any change it is null.
            var outStates = isChanged
                                ? obsoleteStates.Any() ? changedUnit.ListCurrentStates.StatesCollection.Select(x => x)
                                                             .Concat(changedUnit.GetChildren().SelectMany(x => x.ListCurrentStates.StatesCollection))
                                                             .ToArray()
                                      : changedUnit.ListCurrentStates.StatesCollection.Select(x => x).ToArray()
                                : null;

            return outStates != null ? Array.Empty<IState>().Concat(outStates) : null;
        }

        /// <summary>
        /// Segment-channel rules. A reported STATE_NOISE_OFF becomes STATE_NOISE_ON marked inactive
        /// rather than a state of its own. Event states absent from a report stay active, so they
        /// end only through an explicit report like NOISE_OFF or through the loop clearing them.
        /// </summary>
        private static void processSegmentLoopStates(
            this IUnit node,
            PUIState state,
            IStringLocalizer localizer,
            ref bool isChanged)
        {
            foreach (var st in state.States)
            {
                var newState = st == "STATE_NOISE_OFF"
                                   ? node.CreateState("STATE_NOISE_ON", localizer["STATE_NOISE_ON".ToLower()], false)
                                   : node.CreateState(
                                                      st,
                                                      localizer[st.ToLower()],
                                                      true,
                                                      st.GetAlarmLevel());

                if (node.ListCurrentStates.Update(newState))
                {
                    isChanged = true;
                }
            }

            // IsEventState excludes ALARM, STATE_NOISE_ON, STATE_NOISE_OFF and CONNECTION_LOSS
            // from this deactivation pass.
            foreach (var currentState in node.ListCurrentStates.StatesCollection
                .Where(
                       st => !state.States.Contains(st.State) && !st.State.IsEventState() &&
                             st.IsActive))
            {
                var st = node.CreateState(currentState.State, localizer[currentState.State.ToLower()], false);

                if (node.ListCurrentStates.Update(st))
                {
                    isChanged = true;
                }
            }
        }

        /// <summary>
        /// Deactivates the given state on each direct child where it is active. It returns only the
        /// states whose Update reported a change, so an empty list means no child was affected.
        /// </summary>
        private static List<IState> removeVibroChannelState(
            this IUnit node,
            string state,
            IStringLocalizer localizer)
        {
            var obsoleteVibroChannelState = new List<IState>();

            foreach (var child in node.GetChildren())
            {
                if (child.ListCurrentStates.StatesCollection.Any(st => st.State == state && st.IsActive))
                {
                    var currentState = child.CreateState(state, localizer[state.ToLower()], false);

                    if (child.ListCurrentStates.Update(currentState))
                    {
                        obsoleteVibroChannelState.Add(currentState);
                    }
                }
            }

            return obsoleteVibroChannelState;
        }

        /// <summary>
        /// Builds a single event for the unit that the PUIEvent addresses. Loop number 0 with a
        /// nonzero channel is treated as a flank event and may yield several events.
        /// </summary>
        public static IEvents GetEvent(this IUnit unit, IStringLocalizer localizer, PUIEvent ev)
        {
            if (ev.Number == 0 && ev.ChannelNumber != 0)
            {
                return getFlankEvents(unit, ev, localizer);
            }

            var loop = getLoop(unit, ev.Number);
            var channel = getChannel(loop, ev.ChannelNumber);

            // Number 2 with channel 5 targets channel 5 of loop 2, falling back to loop 2 and then
            // the root if either is missing. Number 2 with channel 0 targets loop 2 or the root. A
            // number of 0 or less targets the root.
            var destUnit = ev.Number > 0
                               ? ev.ChannelNumber != 0 ? channel ?? loop ?? unit : loop ?? unit
                               : unit;

            if (destUnit != null)
            {
                // The event time is converted to UTC, and the event's third argument is passed as
                // an empty string.
                return Array.Empty<IEvent>().Concat(new[] { destUnit.CreateEvent(ev.Event, localizer[ev.Event.ToLower()], "", ev.Time.ToUniversalTime()) });
            }

            return null;
        }

        private static IUnit getLoop(this IUnit unit, int loopNumber)
        {
            return unit.GetNode(
                                x => x.Settings.Get<int>(DriverParams.NUMBER, -1) == loopNumber &&
                                     x.InternalType == "ST_PERIMETR_LOOP");
        }

        /// <summary>
        /// The null guard is needed because getLoop returns null when no loop has the requested
        /// number.
        /// </summary>
        private static IUnit getChannel(this IUnit unit, int channelNumber)
        {
            if (unit is null)
            {
                return null;
            }

            return unit.GetNode(
                                x => x.Settings.Get<int>(DriverParams.NUMBER, -1) == channelNumber &&
                                     (x.InternalType == "ST_PERIMETR_CHANNEL" ||
                                      x.InternalType == "ST_PERIMETR_SEGMENT_CHANNEL"));
        }

        /// <summary>
        /// Picks the root's children whose segment channels all share the event's sign. A negative
        /// channel number selects children whose channels all have negative numbers, and a positive
        /// one selects positive numbers. A child with mixed signs, or with a non-segment child,
        /// matches neither side.
        /// </summary>
        private static IEvents getFlankEvents(IUnit unit, PUIEvent ev, IStringLocalizer localizer)
        {
            IEnumerable<IUnit> frontUnits;

            if (ev.ChannelNumber <= 0)
            {
                frontUnits = unit.GetChildren()
                    .Where(
                           x => x.GetChildren().All(
                                                    child => child.Settings.Get<int>(DriverParams.NUMBER, -1) < 0 &&
                                                             child.InternalType == "ST_PERIMETR_SEGMENT_CHANNEL"))
                    .Where(x => x.GetChildren().Any());
            }
            else
            {
                frontUnits = unit.GetChildren()
                    .Where(
                           x => x.GetChildren().All(
                                                    child => child.Settings.Get<int>(DriverParams.NUMBER, -1) > 0 &&
                                                             child.InternalType == "ST_PERIMETR_SEGMENT_CHANNEL"))
                    .Where(x => x.GetChildren().Any());
            }

            IEnumerable<IEvent> events = Array.Empty<IEvent>();

            // Each matching unit gets its own copy of the event with the same text and UTC time.
            // When none match, the result is empty, not null.
            foreach (var frontUnit in frontUnits)
            {
                var destEvent = frontUnit.CreateEvent(
                                                      ev.Event,
                                                      localizer[ev.Event.ToLower()],
                                                      "", ev.Time.ToUniversalTime());

                events = events.Append(destEvent);
            }

            return Array.Empty<IEvent>().Concat(events.ToArray());
        }

        /// <summary>
        /// True only for a loop whose LOOP_TYPE is "DV", whose own CONNECTION_LOSS state is active
        /// and none of whose children has CONNECTION_LOSS active. A DV loop with no children and an
        /// active loss therefore returns true. Null entries in the state lists are skipped.
        /// </summary>
        public static bool IsLoopWithConnectionLoss(this IUnit unit)
        {
            var children = unit.GetChildren();

            if (unit.Settings.Get<string>(DriverParams.LOOP_TYPE, "") == "DV")
            {
                if (unit.ListCurrentStates.StatesCollection.Any(
                                                                st => st is not null && st.State == "CONNECTION_LOSS" &&
                                                                      st.IsActive))
                {
                    return children.All(
                                        x => !x.ListCurrentStates.StatesCollection.Any(
                                                                                       st => st is not null &&
                                                                                             st.State ==
                                                                                                 "CONNECTION_LOSS" &&
                                                                                             st.IsActive));
                }
            }

            return false;
        }
    }
}
