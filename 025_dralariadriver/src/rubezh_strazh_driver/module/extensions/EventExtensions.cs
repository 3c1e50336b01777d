/*
 * Converts Rubezh events into platform events and extracts a per-event uuid. For access events,
 * the event id is built from the normalized type and reason tokens and capped at 32 characters.
 * The id is then resolved to a localized name, and the user text, direction, card identifier and
 * person uid are stored in the event settings. Notification events map to ALERT, WARN or SYS_INFO.
 * Events of any other kind become a generic ERROR event.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_strazh_driver.module.api.extensions;
using dralaria.driver.rubezh_strazh_driver.module.consts;
using dralaria.driver.rubezh_strazh_driver.module.models;
using dralaria.lib.driver.@extension;
using dralaria.primitives.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.rubezh_strazh_driver.module.extensions
{
   public static class EventExtensions
   {
      /// <summary>
      /// Returns the uuid for each event kind: the access point uuid for access events, the leading
      /// part of Source for notifications, and the object id for audits. Any other kind gets an
      /// empty string.
      /// </summary>
      public static String GetUuid(this IRubezhEvent ev)
      {
         return ev switch
         {
            AccessEvent ae => ae.AccessPointUuid,
            NotificationEvent ne => extractNotificationUuid(ne.Source),
            AuditEvent aue => aue.ObjectId,
            _ => String.Empty
         };
      }

      public static IEvent ToInternalEvent(
         this IRubezhEvent ev,
         IUnit unit,
         IStringLocalizer localizer,
         bool isLiveEvent = false,
         bool hasResolvedUser = false)
      {
         var at = ev.Timestamp.ToDateTime();

         if (ev is AccessEvent ae)
         {
            // For example, type "executed" with reason "api request" gives "EXECUTED" and
            // "ACCESS_REQUEST", so the id is "EXECUTED_ACCESS_REQUEST".
            var normalizedType = normalizeEventToken(ae.Type);
            var normalizedReason = normalizeReasonToken(ae.Reason);
            var eventId = buildAccessEventId(normalizedType, normalizedReason);
            var eventTexts = new List<String>();
            if (!String.IsNullOrEmpty(ae.UserName))
            {
               eventTexts.Add(ae.UserName);
            }

            var isExecutedGranted = normalizedType == "EXECUTED";
            var isDuressCode = normalizedReason == "DURESS_PIN_CODE";

            // A granted access with a resolved user, and no duress code, becomes ACCESS_IN or
            // ACCESS_OUT1 by direction, with the reason text appended after the user name. A
            // duress grant keeps its type_reason id.
            if (isExecutedGranted && hasResolvedUser && !isDuressCode)
            {
               eventId = isExitDirection(ae, unit)
                  ? "ACCESS_OUT1"
                  : "ACCESS_IN";
               var reasonText = getReasonText(ae.Reason, localizer);
               if (!String.IsNullOrWhiteSpace(reasonText))
               {
                  eventTexts.Add(reasonText);
               }
            }

            var text = String.Join(" ", eventTexts.Where(p => !String.IsNullOrWhiteSpace(p)));
            // The id is trimmed before the name is resolved, so the localization key matches the
            // stored id.
            eventId = trimEventId(eventId);
            var name = resolveEventName(eventId, localizer);
            IEvent tevent = unit.CreateEvent(eventId, name, text, at);

            setAccessEventSettings(tevent, ae, text, unit.Name);

            // The API uuid is attached only to live access requests.
            if (normalizedType == "REQUEST" &&
                normalizedReason == "ACCESS_REQUEST" &&
                isLiveEvent &&
                !String.IsNullOrWhiteSpace(ae.Uuid))
            {
               tevent.Settings.Set("uuid", ae.Uuid);
            }

            return tevent;
         }

         if (ev is NotificationEvent ne)
         {
            var eventId = ne.Type switch
            {
               "ALERT" => "ALERT",
               "WARN" => "WARN",
               _ => "SYS_INFO"
            };

            // Device units prefix the reason with the source, producing "source - reason".
            var text = unit.InternalType == Constants.OBJ_DEVICE
               ? $"{ne.Source} - {ne.Reason}"
               : ne.Reason;

            return unit.CreateEvent(trimEventId(eventId), resolveEventName(eventId, localizer), text, at);
         }

         return unit.CreateEvent("ERROR", "Unknown Event", "Unknown", at);
      }

      /// <summary>
      /// Takes the text before the first colon, without braces, in lower case. For example,
      /// "{AB12}:zone" gives "ab12", and a value with no colon is used whole.
      /// </summary>
      private static String extractNotificationUuid(String? source)
      {
         if (String.IsNullOrWhiteSpace(source))
         {
            return String.Empty;
         }

         var colonIndex = source.IndexOf(':');
         var candidate = colonIndex >= 0 ? source[..colonIndex] : source;
         return candidate.Trim('{', '}').ToLowerInvariant();
      }

      /// <summary>
      /// Counts as an exit when the event goes to side A's terra or comes from side B's terra.
      /// Blank values never match.
      /// </summary>
      private static Boolean isExitDirection(AccessEvent accessEvent, IUnit unit)
      {
         var sideATerra = unit.Settings.Get("side_a_terra", String.Empty);
         var sideBTerra = unit.Settings.Get("side_b_terra", String.Empty);
         var toTerra = accessEvent.To ?? String.Empty;
         var fromTerra = accessEvent.From ?? String.Empty;

         return (!String.IsNullOrWhiteSpace(toTerra) && !String.IsNullOrWhiteSpace(sideATerra) && sideATerra == toTerra) ||
                (!String.IsNullOrWhiteSpace(fromTerra) && !String.IsNullOrWhiteSpace(sideBTerra) && sideBTerra == fromTerra);
      }

      /// <summary>
      /// The reason "Pin Code" becomes the key "reason_pin_code". When the localizer has no value
      /// for that key, the raw reason is returned.
      /// </summary>
      private static String getReasonText(String? reason, IStringLocalizer localizer)
      {
         if (String.IsNullOrWhiteSpace(reason))
         {
            return String.Empty;
         }

         var localizationKey = "reason_" + normalizeReasonToken(reason).ToLowerInvariant();
         var localized = localizer[localizationKey];
         return !String.IsNullOrWhiteSpace(localized.Value) ? localized.Value : reason;
      }

      private static String normalizeEventToken(String? value) => (value ?? String.Empty).Trim().ToUpperInvariant().Replace(" ", "_");
      private static String normalizeReasonToken(String? reason)
      {
         var normalized = normalizeEventToken(reason);
         // "API_REQUEST" is mapped to "ACCESS_REQUEST", so both spellings yield the same ids and
         // localization keys.
         return normalized == "API_REQUEST" ? "ACCESS_REQUEST" : normalized;
      }
      /// <summary>
      /// Trimming '_' covers an empty part. For example, an empty type with reason "X" yields "_X",
      /// which becomes "X".
      /// </summary>
      private static String buildAccessEventId(String normalizedType, String normalizedReason) => trimEventId((normalizedType + "_" + normalizedReason).Trim('_'));

      /// <summary>
      /// param0 holds the joined event text, and param1 repeats the user uuid.
      /// </summary>
      private static void setAccessEventSettings(IEvent internalEvent, AccessEvent ae, String param0, String unitName)
      {
         var userUuid = ae.UserUuid ?? String.Empty;
         var fromId = ae.From ?? String.Empty;
         var toId = ae.To ?? String.Empty;

         internalEvent.Settings.Set("param0", param0);
         internalEvent.Settings.Set("param1", userUuid);
         internalEvent.Settings.Set("user_uuid", userUuid);
         internalEvent.Settings.Set("from", fromId);
         internalEvent.Settings.Set("to", toId);

         // Card codes up to 24 bits become a Wiegand identifier with a facility code. Larger
         // values become a SmartCard identifier, and an empty code or "0" adds no identifier.
         if (RubezhCardCodeExtensions.TryCreateIdentifier(ae.CardCode, unitName, out var identifier) && identifier != null)
         {
            internalEvent.Settings.SetIdentifier(identifier, default(CardFormat));
         }

         var personGuid = RubezhUidExtensions.NormalizeGuidLike(userUuid);
         if (!String.IsNullOrWhiteSpace(personGuid))
         {
            internalEvent.SetPersonUid(personGuid);
         }
      }

      /// <summary>
      /// Ids longer than 32 characters are cut to their first 32.
      /// </summary>
      private static String trimEventId(String eventId)
         => eventId.Length > 32 ? eventId[..32] : eventId;

      /// <summary>
      /// Tries the localized event name first. If that is missing, ids starting with FORBIDDEN_ try
      /// the generic forbidden name. Failing both, the id itself is returned.
      /// </summary>
      private static String resolveEventName(String id, IStringLocalizer localizer)
      {
         var localized = localizer[Constants.EvtKey(id)];
         if (!String.IsNullOrWhiteSpace(localized.Value))
         {
            return localized.Value;
         }

         if (id.StartsWith("FORBIDDEN_", StringComparison.Ordinal))
         {
            var forbidden = localizer["evt_forbidden"];
            if (!String.IsNullOrWhiteSpace(forbidden.Value))
            {
               return forbidden.Value;
            }
         }

         return id;
      }
   }
}
