/*
 * Turns the key/value lists of Axis events into DriverEvent objects. ConvertToDriverEventNew reads
 * the topic0–topic3 keys and picks one builder per event kind. Each builder starts from
 * DriverEvent.CreateInitial and sets the event type, the ID, and a localized name and description.
 * Credential events get their user and card either from the repository (GetSystemCredential) or by
 * asking the device through AxisApi (GetAxisCredential). The GetKeyValue and GetValue lookups are
 * shared by the builders.
 */
using dralaria.driver.axis.module.api;
using dralaria.driver.axis.module.api.requests.AccessControlService;
using GetCredentialListData = dralaria.driver.axis.module.api.requests.AccessControlService.GetCredentialListData;
using dralaria.driver.axis.module.api.requests.EventLoggerService;
using dralaria.driver.axis.module.api.requests.UserService;
using dralaria.driver.axis.module.consts;
using dralaria.driver.axis.module.devices;
using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Text.Json;

namespace dralaria.driver.axis.module.utils
{
    internal static class AxisEventExtension
    {
        /// <summary>
        /// Returns null when topic0 is missing or when a topic level matches no case, so null means
        /// the event has no mapping. The credential builders are awaited because they may query the
        /// repository or the device.
        /// </summary>
        public static async ValueTask<DriverEvent?> ConvertToDriverEventNew(this AxisEvent @event, 
            AxisDevice device, 
            IStringLocalizer localizer, 
            IAxisRepository repository,
            ILogger logger,
            CancellationToken token)
        {
            // Without topic0 nothing can be dispatched, so the event is dropped before any other
            // lookup or the debug log.
            if (@event.GetKeyValue("topic0") is null)
                return null;

            var topic0 = @event.GetValue("topic0");
            var topic1 = @event.GetValue("topic1");
            var topic2 = @event.GetValue("topic2");
            var topic3 = @event.GetValue("topic3");

            logger.LogDebug(PARAMS.LoggerID, "Topics: {0} {1} {2} {3}", topic0, topic1, topic2, topic3);

            // Under AccessControl, a topic1 of AccessGranted routes to the builders that set
            // AccessIn, and any other topic1 goes on to topic2 with the non-granted builders.
            // Authentication and CredentialNotFound map to the same builders in both branches. For
            // example, the topics AccessControl/AccessDenied/CredentialNotFound/Card call
            // GetCredentialNotFoundCard. AccessPoint events ignore topic1 to topic3.
            return topic0 switch
            {
                "AccessControl" => topic1 switch
                {
                    "AccessGranted" => topic2 switch
                    {
                        "Authentication" => @event.GetAuthenticationInvPIN(localizer),
                        "CredentialNotFound" => topic3 switch
                            {
                                "PIN" => @event.GetCredentialNotFoundPIN(localizer),
                                "Card" => @event.GetCredentialNotFoundCard(localizer),
                                _ => null
                            },
                        "Credential" => await @event.GetAccessGrantedCredential(device, localizer, repository, logger, token),
                        "Anonymous" => @event.GetAccessGrantedAnonymous(localizer),
                        _ => null
                    },
                    _ => topic2 switch
                    {
                        "Credential" => await @event.GetCredential(device, localizer, repository, logger, token),
                        "Anonymous" => @event.GetAnonymous(localizer),
                        "Authentication" => @event.GetAuthenticationInvPIN(localizer),
                        "CredentialNotFound" => topic3 switch
                            {
                                "PIN" => @event.GetCredentialNotFoundPIN(localizer),
                                "Card" => @event.GetCredentialNotFoundCard(localizer),
                                _ => null
                            },
                        _ => null
                    }
                },
                "AccessPoint" => @event.GetAccessPointState(),
                _ => null
            };
        }

        /// <summary>
        /// Returns null when there is no State key. Otherwise Enabled is true only for the exact
        /// value "1", so "0", "true" or an empty value all give false. No event ID or friendly name
        /// is set.
        /// </summary>
        private static DriverEvent? GetAccessPointState(this AxisEvent @event)
        {
            var ret = DriverEvent.CreateInitial(@event);
            ret.EventType = DriverEventType.StateAccessPoint;

            var keyValue = @event.GetKeyValue("State");

            if (keyValue is null)
            {
                ret = null;
                return ret;
            }

            ret.Enabled = keyValue.Value == "1";

            return ret;
        }

        /// <summary>
        /// Builds a non-granted credential event. If the token matches the UserId of a person on
        /// this controller, the user UID and card come from the stored credential and no credential
        /// text is added after the label. Otherwise the device is queried and its name and card
        /// text are appended. A Reason value is added last.
        /// </summary>
        private static async ValueTask<DriverEvent?> GetCredential(this AxisEvent @event,
            AxisDevice device,
            IStringLocalizer localizer,
            IAxisRepository repository,
            ILogger logger,
            CancellationToken token)
        {
            var driverEvent = DriverEvent.CreateInitial(@event);
            driverEvent.EventType = DriverEventType.Event;
            driverEvent.DriverEventID = @event.GetDriverEventID();
            // The name key is built from the lower-cased event ID, so ACCESS_IN gives
            // event_access_in.
            driverEvent.FriendlyName = (string)localizer["event_" + driverEvent.DriverEventID.ToLower()]!;
            var description = $"{localizer["credential"]}: ";

            var credentialId = @event.GetValue("CredentialToken");

            if (credentialId == null)
                description += $"{localizer["not available"]}";
            else
            {
                // Picks the source per token: a matching person on this controller sends the
                // lookup to the repository instead of the device.
                var person = await repository.GetPerson(c => c.UserId == credentialId && c.ControllerUid == device.Uid, token);
                if (person != null)
                    (driverEvent.UserUID, driverEvent.CardNumber) = await GetSystemCredential(device, credentialId, repository, logger, token);
                else
                {
                    var info = await GetAxisCredential(device, credentialId, localizer, repository, logger, token);
                    description += info.description;
                    driverEvent.CardNumber = info.cardNr;
                }
            }

            var reason = @event.GetValue("Reason");
            if (reason != null)
                description += $" {localizer["reason"]}: {reason}";
            driverEvent.Description = description;

            return driverEvent;
        }

        /// <summary>
        /// The description is the localized "anonymous" text plus the Reason, if there is one. No
        /// card, PIN or user is set.
        /// </summary>
        private static DriverEvent GetAnonymous(this AxisEvent @event, IStringLocalizer localizer)
        {
            var driverEvent = DriverEvent.CreateInitial(@event);
            driverEvent.EventType = DriverEventType.Event;
            driverEvent.DriverEventID = @event.GetDriverEventID();
            driverEvent.FriendlyName = (string)localizer["event_" + driverEvent.DriverEventID.ToLower()]!;
            driverEvent.Description = (string)localizer["anonymous"]!;
            var reason = @event.GetValue("Reason");

            if (reason != null)
                driverEvent.Description += $" {localizer["reason"]}: {reason}";
            return driverEvent;
        }

        /// <summary>
        /// The description is the fixed localized authentication/invalid-PIN text. Only topic1 is
        /// read, to build the ID.
        /// </summary>
        private static DriverEvent GetAuthenticationInvPIN(this AxisEvent @event, IStringLocalizer localizer)
        {
            var driverEvent = DriverEvent.CreateInitial(@event);
            driverEvent.EventType = DriverEventType.Event;
            driverEvent.DriverEventID = @event.GetDriverEventID();
            driverEvent.FriendlyName = (string)localizer["event_" + driverEvent.DriverEventID.ToLower()]!;

            driverEvent.Description = $"{localizer["event_desc_authentication"]}: {localizer["event_desc_invalidpin"]}";

            return driverEvent;
        }

        private static DriverEvent GetCredentialNotFoundCard(this AxisEvent @event, IStringLocalizer localizer)
        {
            var driverEvent = DriverEvent.CreateInitial(@event);
            driverEvent.EventType = DriverEventType.Event;
            driverEvent.DriverEventID = @event.GetDriverEventID();
            driverEvent.FriendlyName = (string)localizer["event_" + driverEvent.DriverEventID.ToLower()]!;
            var cardNr = @event.GetValue("CardNr");
            // A missing CardNr still produces an event, with the localized "unknown" in the text
            // and CardNumber left at its initial value.
            driverEvent.Description = $"{localizer["event_desc_credentialnotfound"]}, {localizer["event_desc_card"]}: {cardNr ?? (string)localizer["unknown"]!}";
            if (cardNr != null)
                driverEvent.CardNumber = cardNr;
            return driverEvent;
        }

        /// <summary>
        /// The PIN value never enters the description. It is copied to PIN only when the event
        /// carries one.
        /// </summary>
        private static DriverEvent GetCredentialNotFoundPIN(this AxisEvent @event, IStringLocalizer localizer)
        {
            var driverEvent = DriverEvent.CreateInitial(@event);
            driverEvent.EventType = DriverEventType.Event;
            driverEvent.DriverEventID = @event.GetDriverEventID();
            driverEvent.FriendlyName = (string)localizer["event_" + driverEvent.DriverEventID.ToLower()]!;

            driverEvent.Description = $"{localizer["event_desc_credentialnotfound"]}, {localizer["event_desc_pin"]}";
            var pin = @event.GetValue("PIN");
            if (pin != null)
                driverEvent.PIN = pin;

            return driverEvent;
        }

        /// <summary>
        /// The granted counterpart of GetCredential, with AccessIn set and no Reason appended. The
        /// source is chosen per controller here. If any person is stored for the device, every
        /// token goes to the repository. Only a controller with no stored persons queries the
        /// device.
        /// </summary>
        private static async ValueTask<DriverEvent> GetAccessGrantedCredential(this AxisEvent @event,
            AxisDevice device,
            IStringLocalizer localizer,
            IAxisRepository repository,
            ILogger logger,
            CancellationToken token)
        {
            var driverEvent = DriverEvent.CreateInitial(@event);
            driverEvent.EventType = DriverEventType.Event;
            driverEvent.AccessIn = true;
            driverEvent.DriverEventID = @event.GetDriverEventID();
            driverEvent.FriendlyName = (string)localizer["event_" + driverEvent.DriverEventID.ToLower()]!;
            var description = $"{localizer["credential"]}: ";

            var credentialId = @event.GetValue("CredentialToken");
            if (credentialId == null)
                description += $"{localizer["not available"]}";
            else
            {
                var personsCount = await repository.GetPersonsCount(device.Uid, token);
                if (personsCount > 0)
                    (driverEvent.UserUID, driverEvent.CardNumber) = await GetSystemCredential(device, credentialId, repository, logger, token);
                else
                {
                    var info = await GetAxisCredential(device, credentialId, localizer, repository, logger, token);
                    description += info.description;
                    driverEvent.CardNumber = info.cardNr;
                }
            }
            driverEvent.Description = description;
            return driverEvent;
        }

        private static DriverEvent GetAccessGrantedAnonymous(this AxisEvent @event, IStringLocalizer localizer)
        {
            var driverEvent = DriverEvent.CreateInitial(@event);
            driverEvent.EventType = DriverEventType.Event;
            driverEvent.AccessIn = true;
            driverEvent.DriverEventID = @event.GetDriverEventID();
            driverEvent.FriendlyName = (string)localizer["event_" + driverEvent.DriverEventID.ToLower()]!;
            driverEvent.Description = (string)localizer["anonymous"]!;

            return driverEvent;
        }

        /// <summary>
        /// Matches the credential by token and controller UID. A missing record is logged as an
        /// error and yields (null, null), which leaves the event without a user or card.
        /// </summary>
        private static async ValueTask<(string? uid, string? cardNr)> GetSystemCredential(AxisDevice device, string credentialId, IAxisRepository repository, ILogger logger, CancellationToken token)
        {
            var credentialValue = credentialId;
            AxisDBCredential? credential = await repository.GetCredential(c => c.CredentialId == credentialValue && c.ControllerUid == device.Uid, token);
            if (credential is null)
            {
                logger.LogError(PARAMS.LoggerID, "ConvertToDriverEvent error, credential {0} not found in db", credentialValue);
                return (null, null);
            }
            var cardNr = credential!.Card;
            var uid = credential!.UserUid;

            return (uid, cardNr);
        }

        /// <summary>
        /// Any exception from either device call is swallowed. A failure, an empty credential list
        /// or a missing user all give the localized not_available text and no card. Otherwise the
        /// text is the user's name, or name_missing when the name is blank. The card comes only
        /// from the first credential's IdData entry named CardNr. For example, an empty name and a
        /// CardNr of 1234 give "&lt;name_missing&gt;, &lt;card&gt;: 1234" with cardNr 1234.
        /// </summary>
        private static async ValueTask<(string description, string? cardNr)> GetAxisCredential(AxisDevice device, string credentialId, IStringLocalizer localizer, IAxisRepository repository, ILogger logger, CancellationToken token)
        {
            List<GetCredentialListData.Credential>? credential = null;
            UserInfo? user = null;

            try
            {
                credential = await AxisApi.GetCredential(device, credentialId, logger, token);
                // Runs only if the credential call did not throw; otherwise user stays null.
                user = await AxisApi.GetUserByCredential(device, credentialId, logger, token);
            }
            catch { }

            if (credential == null || credential.Count == 0 || user == null)
                return (description: (string)localizer["not_available"]!, cardNr: null);
            else
            {
                var description = string.IsNullOrWhiteSpace(user.Name) ? (string)localizer["name_missing"]! : user.Name;
                var cardNum = credential[0].IdData.FirstOrDefault(c => c.Name == "CardNr");

                if (cardNum is not null)
                {
                    description += $", {localizer["event_desc_card"]}: {cardNum.Value}";
                    return (description, cardNr: cardNum.Value);
                }

                return (description, null);
            }
        }

        /// <summary>
        /// AccessGranted becomes ACCESS_IN, and any other topic1 is upper-cased, so AccessDenied
        /// gives ACCESSDENIED. A missing topic1 gives an empty string, so the name key becomes just
        /// "event_".
        /// </summary>
        private static string GetDriverEventID(this AxisEvent @event)
        {
            var keyValue = @event.GetKeyValue("topic1");

            if (keyValue is null)
                return string.Empty;

            var ret = keyValue.Value;

            if (ret == "AccessGranted")
                return "ACCESS_IN";

            return keyValue.Value.ToUpper();
        }

        /// <summary>
        /// Returns the first entry whose key matches exactly and case-sensitively, or null. Later
        /// duplicates are ignored.
        /// </summary>
        internal static KeyValue? GetKeyValue(this AxisEvent @event, string key)
        {
            return @event.KeyValues.FirstOrDefault(c => c.Key == key);
        }

        /// <summary>
        /// Does the same lookup as GetKeyValue but returns only the value, with null standing for
        /// an absent key.
        /// </summary>
        internal static string? GetValue(this AxisEvent @event, string key)
        {
            var value = @event.KeyValues.FirstOrDefault(c => c.Key == key);

            if (value is null)
                return null;

            return value.Value;
        }
    }
}
