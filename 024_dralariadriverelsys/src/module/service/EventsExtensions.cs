/*
 * Converts controller event batches into platform event models. Each batch is grouped by SdkId,
 * and each group is matched to the node under the root whose sdk_id setting equals that key;
 * groups with no matching node are logged and dropped. Ordinary events are named from a key built
 * by getLocalisationId, with the raw id as fallback. Hardware events become one system message per
 * reported value.
 */
namespace dralaria.driver.elsys.module.service
{
    using dralaria.boilerplate.data.model;
    using dralaria.driver.elsys.module.api.api_models;
    using dralaria.driver.elsys.module.api.models;
    using dralaria.driver.elsys.module.consts;
    using dralaria.lib.driver.extension;
    using dralaria.primitives.extension;
    using dralaria.primitives.poco.interfaces;
    using dralaria.primitives.poco.interfaces.messages;
    using Microsoft.Extensions.Localization;
    using Microsoft.Extensions.Logging;

    internal static class EventsExtensions
    {
        /// <summary>
        /// Reserved1 events and events with no matching node produce no model, so the result can be
        /// shorter than the input.
        /// </summary>
        internal static IIxrarenModel[] CreateEvents(this ApiEvent[] events, ILogger logger, IUnit root, IStringLocalizer localizer)
        {
            IEnumerable<IIxrarenModel> eventsCollection = Array.Empty<IIxrarenModel>();

            // GroupBy orders groups by each key's first appearance, so input SdkIds 5, 7, 5 come
            // out as both 5 events, then the 7 event.
            foreach (IGrouping<int, ApiEvent> group in events.GroupBy(x => x.SdkId))
            {
                // A node without an sdk_id setting reads as the -1 fallback, so it cannot match a
                // nonnegative SdkId.
                IUnit? device = root.GetNode(x => x.Settings.Get("sdk_id", -1) == group.Key);
                if (device is null)
                {
                    logger.LogWarning(DriverConstants.LOG_ID, "[{address}] Device canot be found: {Key}", root.Settings.Get("address", string.Empty), group.Key);
                    continue;
                }

                foreach (ApiEvent oneEvent in group)
                {
                    // Reserved1 events are only logged at debug level.
                    if (oneEvent.DevType == DevTypes.Reserved1)
                    {
                        logger.LogDebug(DriverConstants.LOG_ID, "Reserved event got: {EventId} {SdkId} : {DateTime:o}", oneEvent.EventId, oneEvent.SdkId, oneEvent.DateTime);
                        continue;
                    }

                    IEvent iEvent;
                    if (oneEvent.DevType is DevTypes.Door or DevTypes.Gate or DevTypes.TurnStile)
                    {
                        // EVENT01 and EVENT03 both become ACCESS_IN with the access_in name.
                        // EVENT01 goes to the child whose direction setting is 0 and EVENT03 to
                        // direction 1. The device itself takes the event when no such child
                        // exists.
                        if (oneEvent.EventId == "EVENT01" || oneEvent.EventId == "EVENT03")
                        {
                            int direction = oneEvent.EventId == "EVENT01" ? 0 : 1;
                            IUnit? outIUnit = device.GetNode(x => x.Settings.Get("direction", -1) == direction);
                            LocalizedString name = localizer["access_in"];
                            // The raw event id is used as the name only when the localized value
                            // is null or empty.
                            iEvent = (outIUnit ?? device).CreateEvent("ACCESS_IN", string.IsNullOrEmpty(name) ? oneEvent.EventId : name);
                        }
                        else if (oneEvent.EventId == "EVENT0F" || oneEvent.EventId == "EVENT25")
                        {
                            // EVENT0F and EVENT25 are routed by direction 0 and 1 in the same way,
                            // but they keep their own id and type-specific name.
                            int direction = oneEvent.EventId == "EVENT0F" ? 0 : 1;
                            IUnit? outIUnit = device.GetNode(x => x.Settings.Get("direction", -1) == direction);
                            LocalizedString name = localizer.GetString(getLocalisationId(oneEvent.DevType, oneEvent.EventId));
                            iEvent = (outIUnit ?? device).CreateEvent(oneEvent.EventId, string.IsNullOrEmpty(name) ? oneEvent.EventId : name);
                        }
                        else
                        {
                            LocalizedString name = localizer.GetString(getLocalisationId(oneEvent.DevType, oneEvent.EventId));
                            iEvent = device.CreateEvent(oneEvent.EventId, string.IsNullOrEmpty(name) ? oneEvent.EventId : name);
                        }
                    }
                    else
                    {
                        LocalizedString name = localizer.GetString(getLocalisationId(oneEvent.DevType, oneEvent.EventId));
                        iEvent = device.CreateEvent(oneEvent.EventId, string.IsNullOrEmpty(name) ? oneEvent.EventId : name);
                    }

                    // A card of "0", empty or null counts as no card, and no identifier is
                    // attached.
                    if (oneEvent.Card != "0" && !string.IsNullOrEmpty(oneEvent.Card))
                    {
                        Identifier<SmartCard> identifier = new Identifier<SmartCard>(new SmartCard { Card = oneEvent.Card });
                        iEvent.SetIdentifier(identifier);
                    }

                    // Append only chains a lazy sequence around events that are already built. The
                    // list below materializes the chain into the returned array.
                    eventsCollection = eventsCollection.Append(iEvent);
                }
            }

            List<IIxrarenModel> events_AF = new ();
            events_AF.AddRange(eventsCollection);
            return events_AF.ToArray();
        }

        /// <summary>
        /// Hardware events have no card handling. Unmatched SdkIds are skipped as in the other
        /// overload.
        /// </summary>
        internal static IIxrarenModel[] CreateEvents(this ApiHWEvent[] events, ILogger logger, IUnit root, IStringLocalizer localizer)
        {
            IEnumerable<IIxrarenModel> eventsCollection = Array.Empty<IIxrarenModel>();

            foreach (IGrouping<int, ApiHWEvent> group in events.GroupBy(x => x.SdkId))
            {
                IUnit? device = root.GetNode(x => x.Settings.Get("sdk_id", -1) == group.Key);
                if (device is null)
                {
                    logger.LogWarning(DriverConstants.LOG_ID, "[{address}] Device canot be found: {Key}", root.Settings.Get("address", string.Empty), group.Key);
                    continue;
                }

                foreach (ApiHWEvent oneEvent in group)
                {
                    // Each value becomes its own SYSTEM_MESSAGE event, so an event with no values
                    // yields nothing.
                    foreach (HWValue value in oneEvent.Values)
                    {
                        // A value name that localizes to X with value 5 gives the text X:5.
                        string text = localizer[value.ValueName] + ":" + value.Value;
                        IEvent iEvent = device.CreateEvent("SYSTEM_MESSAGE", localizer["system_message"], text);
                        eventsCollection = eventsCollection.Append(iEvent);
                    }
                }
            }

            List<IIxrarenModel> events_AF = new ();
            events_AF.AddRange(eventsCollection);
            return events_AF.ToArray();
        }

        private static string getLocalisationId(this DevTypes devTypes, string id)
        {
            // NetGroup and CommLine share one fragment. Unmapped types add nothing, so their keys
            // have no device part.
            string rarms = devTypes switch
            {
                DevTypes.Door => "_dev_door",
                DevTypes.Gate => "_dev_gate",
                DevTypes.CU => "_dev",
                DevTypes.Out => "_dev_out",
                DevTypes.Zone => "_dev_in",
                DevTypes.Part => "_dev_part",
                DevTypes.Reader => "_dev_rdr",
                DevTypes.TurnStile => "_dev_turn",
                DevTypes.PartGroup => "_group_part",
                DevTypes.MBNet => "_ksk",
                DevTypes.NetGroup => "_ctrl_group",
                DevTypes.CommLine => "_ctrl_group",
                DevTypes.MNLocalPart => "_local_part",
                _ => string.Empty
            };
            // The whole key is lowercased. Door with EVENT0F gives event_elsys2_dev_door_event0f,
            // and an unmapped type with EVENT0F gives event_elsys2_event0f.
            return $"event_elsys2{rarms}_{id}".ToLower();
        }
    }
}
