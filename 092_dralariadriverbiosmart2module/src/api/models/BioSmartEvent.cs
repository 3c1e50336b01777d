/*
 * Immutable log event built from one SDK log record, copying its user, serial, date, card and
 * event code and adding a text event id. As a record, two events are equal when all six properties
 * match.
 */
using System;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.api.models
{
    public record BioSmartEvent
    {
        public uint UserId { get; private set; }
        public uint Serial { get; private set; }
        public string EventId { get; private set; }
        public DateTime Date { get; private set; }
        public ulong Card { get; private set; }
        public ushort EventCode { get; private set; }

        private BioSmartEvent(uint userId, uint serial, string eventId, DateTime date, ulong card, ushort eventCode)
        {
            UserId = userId;
            Serial = serial;
            EventId = eventId;
            Date = date;
            Card = card;
            EventCode = eventCode;
        }

        public static BioSmartEvent Create(DeviceSDK.DSDK_LOG_RECORD log)
        {
            // EventId is EVENT_ followed by the code as four uppercase hex digits, so code 26
            // gives EVENT_001A.
            return new BioSmartEvent(log.user, log.serial, string.Format("EVENT_{0}", log.event_code.ToString("X4")), log.date, log.card, log.event_code);
        }
    }
}
