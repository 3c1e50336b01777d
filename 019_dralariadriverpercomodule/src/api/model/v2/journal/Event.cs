/*
 * Holds one decoded journal event and classifies it on construction. The constructor copies the
 * decoded fields and stamps a new Guid and the local creation time. It asks EventDescriptor for
 * the object type from the event code, then passes that type back to get a headline string. A code
 * with no matching type leaves both strings empty.
 */
using System;
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.journal
{
    public struct Event
    {
        private const string EVENT_FORMAT = "Event{0:X4}";
        public string EventSource { get; set; }
        public bool IsAlarm { get; private set; }
        public int EventType { get; private set; }
        public DateTime WasOccurred { get; private set; }
        public int ResourceNum { get; private set; }
        public string Description { get; set; }
        /// <summary>
        /// Extension words that followed the 8-byte record, copied into a new list so later changes
        /// to the source sequence do not reach the event.
        /// </summary>
        internal List<ulong> ExtInfo { get; private set; }

        public string FriendlyName { get; set; }
        public string SourceObject { get; set; }

        public string HeadLine { get; set; }

        public DateTime WasCreated { get; }
        public ISettings Settings { get; }
        public Guid IdIxrarenModel { get; }

        internal Event(bool isAlarm, int eventType, DateTime eventTime, int recNum, IEnumerable<ulong> descr, string evSource) : this()
        {
            IdIxrarenModel = Guid.NewGuid();
            IsAlarm = isAlarm; EventType = eventType; WasOccurred = eventTime;
            ResourceNum = recNum;
            ExtInfo = new List<ulong>(descr);
            EventSource = evSource;

            // Local time when the object was built, separate from WasOccurred, which is the event
            // time passed in.
            WasCreated = DateTime.Now;
            SourceObject = EventDescriptor.GetObjectType(eventType);
            HeadLine = EventDescriptor.GetHeadLine(SourceObject, eventType);
        }
    }

    static class EventDescriptor
    {
        internal static string GetHeadLine(string type, int evType) => type switch
        {
            "DRALARIA_PERCO" => "",
            "DRALARIA_PERCO_READER" => GetReaderAction(evType),
            "PERCOS20V2_OUTPUT" => "",
            "PERCOS20V2_AF_INPUT" => "",
            "DRALARIA_PERCO_INPUT" => GetInputAction(evType),
            "DRALARIA_PERCO_EXEC" => GetExecutorAction(evType),
            "PERCOS20V2_ZONE" => GetZoneAction(evType),
            _ => ""
        };

        /// <summary>
        /// Matches the tuple of bits 16-23 and the low byte of the code, and the first matching arm
        /// wins: code 0x85 gives DRALARIA_PERCO, while a low byte of 0x62 gives PERCOS20V2_OUTPUT
        /// before the wider input range 0x60-0x68 is tried.
        /// </summary>
        internal static string GetObjectType(int evType) => ((evType >> 16) & 0xFF, evType & 0xFF) switch
        {
            (_, >= 0x81 and <= 0x96) => "DRALARIA_PERCO",
            (>= 64 and <= 0xE3, _) => "DRALARIA_PERCO_READER",
            (_, 0x62 or 0x63) => "PERCOS20V2_OUTPUT",
            (_, 0x69 or 0x6A) => "PERCOS20V2_AF_INPUT",
            (_, >= 0x60 and <= 0x68) => "DRALARIA_PERCO_INPUT",
            (_, >= 0x70 and <= 0x77 or >= 0xA1 and <= 0xA3 or 0x249 or 0x24F) => "DRALARIA_PERCO_EXEC",
            (_, >= 0x20 and <= 0x3A) => "PERCOS20V2_ZONE",
            _ => ""
        };

        /// <summary>
        /// Matches the whole code rather than the low byte, so 0x139 gives ALARM and every unlisted
        /// code gives DISARM.
        /// </summary>
        internal static string GetZoneAction(int evType) => evType switch
        {
            0x139 or 0x13A => "ALARM",
            0x133 or 0x4120 or 0x4131 => "ARM",
            _ => "DISARM"
        };

        /// <summary>
        /// A low byte of 0x62 gives the uppercased name of IOState.Active; any other value gives
        /// that of IOState.Norm.
        /// </summary>
        internal static string GetInputAction(int evType) => (evType & 0x000000FF) == 0x62 ?
                                                IOState.Active.ToString().ToUpper() :
                                                IOState.Norm.ToString().ToUpper();

        /// <summary>
        /// 0x05 is tested before the 0x00-0x0F range, so 5 gives CARD_INFO and the other values in
        /// that range give ACCESS_DENIED.
        /// </summary>
        internal static string GetReaderAction(int evType) => (evType & 0xFF) switch
        {
            0x05 => "CARD_INFO",
            >= 0x00 and <= 0x0F => "ACCESS_DENIED",
            0x10 => "REFUSAL_OF_ENTRY",
            0x11 => "ACCESS_IN",
            0x99 => "CHANGE_MODE",
            _ => ""
        };

        /// <summary>
        /// Also matches the whole code; an unlisted code returns its decimal text, so 0x78 gives
        /// "120".
        /// </summary>
        internal static string GetExecutorAction(int evType) => evType switch
        {
            0x72 => "FORCED",
            0xA1 or 0x249 => "ALARM",
            0x73 or 0x74 => "EXEC_NOT_CLOSED",
            0x70 or 0x71 or 0x77 => "ACCESS_IN",
            0xA2 or 0xA3 or 0x24F => "ALARM",
            0x75 => "LOCK",
            0x76 => "UNLOCK",
            _ => evType.ToString()
        };
    }
}
