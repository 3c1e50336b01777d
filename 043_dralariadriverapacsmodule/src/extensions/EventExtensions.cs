/*
 * Turns APACS event payloads, and the driver's own connection and state notices, into driver
 * events through the shared primitives CreateEvent. Payload overloads first localize the event
 * type id as the friendly name. They then go through createEvent, which checks the inputs, remaps
 * the id through the configured EventsMap, and attaches the event to the unit found by system
 * address, or to the root when none matches. Status notices skip both the checks and the unit
 * lookup: one fixed key is used for the map lookup and again for the translation. A null or empty
 * translation is only logged, so the event is still created.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.apacs.module.api;
using dralaria.driver.apacs.module.consts;
using dralaria.driver.apacs.module.models;
using dralaria.lib.driver.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Linq;
using PrimitivesEventExtension = dralaria.primitives.@extension.EventExtension;
using RootNode = dralaria.lib.driver.abstraction.RootNode<dralaria.driver.apacs.module.api.IApacsApi>;

namespace dralaria.driver.apacs.module.extensions
{
    internal static class EventExtensions
    {
        #region methods/functions
        /// <summary>
        /// Appends the operator to the localized type name, giving "&lt;type name&gt;.
        /// &lt;localized operator&gt;: &lt;operator name&gt;". An empty operator name is replaced
        /// by the localized "unknown".
        /// </summary>
        internal static IEvent CreateEvent(this IUnit rootNode, ApacsGrantedByOperatorEvent @event, 
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var friendlyName = getFriendlyName(@event.strEventTypeID, localizer, logger);
            var operatorTranslateStr = getFriendlyName("operator", localizer, logger);
            var validStrOpName = string.IsNullOrEmpty(@event.strOperatorName) == true ?
                getFriendlyName("unknown", localizer, logger) : @event.strOperatorName;
            friendlyName = $"{friendlyName}. {operatorTranslateStr}: {validStrOpName}";
            return createEvent(rootNode, @event.SysAddrInitObj, @event.strEventTypeID, friendlyName, logger, apacsOptions);
        }

        internal static IEvent CreateEvent(this IUnit rootNode, ApacsDoorLockEvent @event, 
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var friendlyName = getFriendlyName(@event.strEventTypeID, localizer, logger);
            return createEvent(rootNode, @event.SysAddrInitObj, @event.strEventTypeID, friendlyName, logger, apacsOptions);
        }
        /// <summary>
        /// Besides the usual mapping, card events carry the holder as a Person and the card number
        /// as a Format0 smart-card identifier in the event settings.
        /// </summary>
        internal static IEvent CreateEvent(this IUnit rootNode, ApacsCardEvent inputEvent, 
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var friendlyName = getFriendlyName(inputEvent.strEventTypeID, localizer, logger);
            var returnedEvent = createEvent(rootNode, inputEvent.SysAddrInitObj, inputEvent.strEventTypeID,
                friendlyName, logger, apacsOptions);

            var validHolderName = string.IsNullOrEmpty(inputEvent.strHolderName) == true ?
                getFriendlyName("unknown", localizer, logger) : inputEvent.strHolderName;

            var person = new Person
            {
                Bio = new Bio
                {
                    Name = validHolderName
                }
            };
            // The unsigned 64-bit card number is stored as its decimal string.
            var identifier = new Identifier<SmartCard>
            {
                Id = new SmartCard
                {
                    Card = inputEvent.u64CardNumber.ToString()
                }
            };

            // Both settings are written onto the event that createEvent already placed on its
            // unit, so the returned object carries them.
            returnedEvent.Settings.SetPerson(person);
            returnedEvent.Settings.SetIdentifier(identifier, CardFormat.Format0);

            return returnedEvent;
        }

        internal static IEvent CreateEvent(this IUnit rootNode, ApacsLoginEvent @event, 
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var friendlyName = getFriendlyName(@event.strEventTypeID, localizer, logger);
            return createEvent(rootNode, @event.SysAddrInitObj, @event.strEventTypeID, friendlyName, logger, apacsOptions);
        }

        /// <summary>
        /// Covers payloads that need no extra data; only the type id and system address are used.
        /// </summary>
        internal static IEvent CreateEvent(this IUnit rootNode, ApacsEvent @event,
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var friendlyName = getFriendlyName(@event.strEventTypeID, localizer, logger);
            return createEvent(rootNode, @event.SysAddrInitObj, @event.strEventTypeID, friendlyName, logger, apacsOptions);
        }

        /// <summary>
        /// The literal key is used twice: as the original id for the EventsMap lookup, and
        /// lowercased ("disconnect_error_event") as the translation key.
        /// </summary>
        internal static IEvent CreateDisconnectErrorEvent(this RootNode rootNode, 
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var eventMapId = getMappedStringEventId("disconnect_Error_Event", apacsOptions);
            var friendlyName = getFriendlyName("disconnect_Error_Event", localizer, logger);
            return PrimitivesEventExtension.CreateEvent(rootNode, eventMapId, friendlyName);
        }

        internal static IEvent CreateRabbitMqDisconnectEvent(this RootNode rootNode,
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var eventMapId = getMappedStringEventId("error_RabbitMq_Event", apacsOptions);
            var friendlyName = getFriendlyName("error_RabbitMq_Event", localizer, logger);
            return PrimitivesEventExtension.CreateEvent(rootNode, eventMapId, friendlyName);
        }

        internal static IEvent CreatePingDisconnectEvent(this RootNode rootNode,
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var eventMapId = getMappedStringEventId("no_Response_Ping_Event", apacsOptions);
            var friendlyName = getFriendlyName("no_Response_Ping_Event", localizer, logger);
            return PrimitivesEventExtension.CreateEvent(rootNode, eventMapId, friendlyName);
        }

        internal static IEvent CreateNotActualConfigurationEvent(this RootNode rootNode,
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var eventMapId = getMappedStringEventId("not_Actual_Configuration_Event", apacsOptions);
            var friendlyName = getFriendlyName("not_Actual_Configuration_Event", localizer, logger);
            return PrimitivesEventExtension.CreateEvent(rootNode, eventMapId, friendlyName);
        }

        internal static IEvent CreateCreatedSessionEvent(this RootNode rootNode,
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var eventMapId = getMappedStringEventId("created_Session_Event", apacsOptions);
            var friendlyName = getFriendlyName("created_Session_Event", localizer, logger);
            return PrimitivesEventExtension.CreateEvent(rootNode, eventMapId, friendlyName);
        }

        internal static IEvent CreateConnectedToRabbitMqEvent(this RootNode rootNode,
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var eventMapId = getMappedStringEventId("connected_To_Rabbit_MqEvent", apacsOptions);
            var friendlyName = getFriendlyName("connected_To_Rabbit_MqEvent", localizer, logger);
            return PrimitivesEventExtension.CreateEvent(rootNode, eventMapId, friendlyName);
        }

        /// <summary>
        /// Unlike the root-only notices above, this extends any IUnit, so the event is attached to
        /// the unit it is called on.
        /// </summary>
        internal static IEvent CreatePerfomedActionWithFailEvent(this IUnit unit,
            IStringLocalizer localizer, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            var eventMapId = getMappedStringEventId("perfomed_Action_With_Fail_Event", apacsOptions);
            var friendlyName = getFriendlyName("perfomed_Action_With_Fail_Event", localizer, logger);
            return PrimitivesEventExtension.CreateEvent(unit, eventMapId, friendlyName);
        }
        #endregion

        #region utils
        /// <summary>
        /// Expects a non-empty address and type id; either one empty throws ArgumentException
        /// before any mapping or lookup. For payload overloads, getFriendlyName has already
        /// rejected an empty type id with its own message, so the second check here does not fire
        /// on that path.
        /// </summary>
        private static IEvent createEvent(IUnit rootNode, string sysAddrInitObj, string strEventTypeID, 
            string friendlyName, ILogger logger, IOptions<ApacsOptions> apacsOptions)
        {
            if (string.IsNullOrEmpty(sysAddrInitObj) == true)
            {
                throw new ArgumentException("sysAddrInitObj of event cannot be null or empty");
            }
            if (string.IsNullOrEmpty(strEventTypeID) == true)
            {
                throw new ArgumentException("strEventTypeID of event cannot be null or empty");
            }

            // Mapping comes after validation, so the id that is logged and stored is the short id
            // when a map entry exists.
            strEventTypeID = getMappedStringEventId(strEventTypeID, apacsOptions);
            // The lookup uses the raw system address; an unknown address still yields an event,
            // attached to the root instead.
            var unit = rootNode.GetUnitBySysAddr(sysAddrInitObj) ?? rootNode;

            // A missing name is logged but not treated as fatal; the event is created with
            // whatever string the localizer returned.
            if (string.IsNullOrEmpty(friendlyName) == true)
            {
                logger.LogError(ApacsConsts.LogId, "Not found frielndlyName for strEventTypeId = " + strEventTypeID);
            }

            return PrimitivesEventExtension.CreateEvent(unit, strEventTypeID, friendlyName);
        }

        /// <summary>
        /// Throws on a null or empty key, so an event without a type id fails here, before
        /// createEvent runs.
        /// </summary>
        private static string getFriendlyName(string key, IStringLocalizer localizer, ILogger logger)
        {
            if (string.IsNullOrEmpty(key) == true)
            {
                throw new ArgumentException("key cannot be null or empty");
            }

            // Keys are lowercased before lookup, so resource entries must use lowercase names
            // whatever casing the APACS id has.
            string translateStr = localizer[key.ToLower()];
            if (string.IsNullOrEmpty(translateStr) == true)
            {
                logger.LogError(ApacsConsts.LogId, "Translation dont found for key = " + key);
            }

            return translateStr;
        }

        /// <summary>
        /// Takes the first model whose originalEventId equals the id exactly (case-sensitive) and
        /// returns its shortEventId. For example, an entry mapping "A" to "B" turns "A" into "B",
        /// while an id with no entry passes through unchanged.
        /// </summary>
        private static string getMappedStringEventId(string originEventId, IOptions<ApacsOptions> options)
        {
            var map = options.Value.EventsMap.Models.FirstOrDefault(m => m.originalEventId == originEventId);
            if (map == null)
            {
                return originEventId;
            }

            return map.shortEventId;
        }
        #endregion
    }
}
