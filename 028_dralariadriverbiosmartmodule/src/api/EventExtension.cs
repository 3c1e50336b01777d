/*
 * Turns a Biosmart gRPC event record into a driver event on the unit tree. It builds an event id
 * from the numeric code, picks the root or the matching PalmJet unit, adds person and card details
 * to the settings, and falls back to an unhandled-event entry on the root.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dralaria.boilerplate.data.model;
using dralaria.lib.driver.@extension;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using dralaria.lib.driver.abstraction;
using System.Threading.Tasks;

namespace dralaria.driver.biosmart.module.api
{
    public static class EventExtension
    {
        public static async ValueTask<IEvent?> GetEvent<T>(this RootNode<T> root,
            IStringLocalizer localizer, Dev_grpcEventData eventItem, service.IBiosmartRepository repository)
            where T : IDisposable
        {
            string eventId = string.Empty;
            string eventName = string.Empty;
            ISettings settings = SettingsExtension.CreateSettings<object>(new Dictionary<string, object>());
            StringBuilder eventDescription = new();
            DateTime eventTime = BiosmartUtils.ConvertToDatetime(eventItem.Timestamp);

            // Codes are zero-padded to four digits, so 39 becomes "EVENT_0039"; a record without a
            // code yields null instead of an event.
            if (eventItem.Event.HasValue) { eventId = "EVENT_" + eventItem.Event.Value.ToString("D4"); }
            else { return null; }

            eventName = (string)localizer[eventId.ToLower()];

            // Device 0 maps to the root; otherwise the unit whose serial setting equals the device
            // number as text is used, which may be null.
            IUnit? eventObject = (eventItem.Device == 0) ? root :
                root.GetNode(unit => unit.InternalType == "AX_BIOSMART_PALMJET" && unit.Settings.Get<string>("param_pj_serial") == eventItem.Device.ToString());

            service.BiosmartPerson? person;

            if (eventItem.Subject is not null && eventItem.Subject.Value != 0)
            {
                // The person uid is set only when the repository finds the subject.
                person = await repository.GetPerson(Convert.ToInt32(eventItem.Subject.Value), default);

                if (person is not null)
                {
                    settings.SetPersonUid(person.Uid);
                }
            }

            // Empty and "0" card values are skipped, and only event 0039 puts the card into the
            // description.
            if (!string.IsNullOrWhiteSpace(eventItem.Card) && eventItem.Card != "0")
            {
                if (eventId == "EVENT_0039")
                {
                    eventDescription.Append(string.Format((string)localizer["msg_card_fmt"], eventItem.Card));
                }

                settings.SetIdentifier(new Identifier<SmartCard>() { Id = new SmartCard() { Card = eventItem.Card } });
            }

            // A missing unit or empty localized name both route to the root's unhandled event.
            return (eventObject is not null && !string.IsNullOrWhiteSpace(eventName)) ?
                eventObject.CreateEvent(eventId, eventName, eventDescription.ToString(), settings, eventTime) :
                 root.CreateEvent("EVENT_UNHANDLED_EVENT", (string)localizer["EVENT_UNHANDLED_EVENT".ToLower()],
                    string.Format((string)localizer["msg_unhandled_ev_descr"], eventItem.Device, eventItem.Event));
        }
    }
}
