/*
 * Renders one event as a fixed-layout, multi-line text block for logs, grouped into event, device,
 * location, user and raw-data sections with aligned labels. Every field is written through string
 * interpolation, so a null value appears as empty text after its label.
 */
using System;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class EventInfoExtensions
    {
        /// <summary>
        /// Разворачивает информацию о событии для логирования
        /// </summary>
        public static string ToPrettyString(this EventInfo eventInfo)
        {
            // A null event yields a single placeholder with no trailing line break, unlike the
            // normal block, which ends with one.
            if (eventInfo == null)
            {
                return "<no event>";
            }

            StringBuilder sb = new StringBuilder();

            // Each section header is a rule line of fixed width, so blocks listed one after
            // another in a collection line up.
            sb.AppendLine("================= EVENT INFO =================");
            sb.AppendLine($"Event ID        : {eventInfo.EventId}");
            sb.AppendLine($"Event Time      : {eventInfo.EventTime}");
            sb.AppendLine($"Event Type      : {eventInfo.EventType}");
            sb.AppendLine($"Event Class     : {eventInfo.EventClassType}");
            sb.AppendLine($"Is Restored     : {eventInfo.IsEventRestored}");
            sb.AppendLine($"Description     : {eventInfo.EventDescription}");
            sb.AppendLine($"Color           : {eventInfo.Color}");

            sb.AppendLine("---------------- DEVICE INFO -----------------");
            sb.AppendLine($"Device Desc     : {eventInfo.DeviceDescription}");
            sb.AppendLine($"Device Type     : {eventInfo.DeviceType}");
            sb.AppendLine($"Device SubType  : {eventInfo.DeviceSubType}");
            sb.AppendLine($"Sensor GUID     : {eventInfo.SensorGuid}");
            sb.AppendLine($"Sensor Number   : {eventInfo.SensorNumber}");
            sb.AppendLine($"Sensor Address  : {eventInfo.SensorAddress}");
            // The boolean is shown as a word: true prints Physical and false prints Logical.
            sb.AppendLine($"Address Type    : {(eventInfo.AddressType ? "Physical" : "Logical")}");
            sb.AppendLine($"Node Number     : {eventInfo.NodeNumber}");

            sb.AppendLine("---------------- LOCATION INFO ---------------");
            sb.AppendLine($"Segment Desc    : {eventInfo.SegmentDescription}");
            sb.AppendLine($"Partition Desc  : {eventInfo.PartitionDescription}");
            sb.AppendLine($"Partition GUID  : {eventInfo.PartitionGuid}");
            sb.AppendLine($"Path Desc       : {eventInfo.PathDescription}");

            sb.AppendLine("---------------- USER INFO -------------------");
            sb.AppendLine($"User GUID       : {eventInfo.UserGuid}");
            sb.AppendLine($"User Number     : {eventInfo.UserNumber}");
            // In the same way, true prints Local Device and false prints System.
            sb.AppendLine($"User Type       : {(eventInfo.UserType ? "Local Device" : "System")}");

            sb.AppendLine("---------------- RAW DATA --------------------");
            // The raw data is printed exactly as stored in the Hex property, with no further
            // formatting.
            sb.AppendLine($"Hex Data        : {eventInfo.Hex}");

            sb.AppendLine("----------------------------------------------");

            return sb.ToString();
        }
    }
}
