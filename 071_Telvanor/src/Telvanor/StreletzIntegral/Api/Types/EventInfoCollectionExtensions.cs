/*
 * Turns a sequence of events into one multi-line log string by numbering each item and appending
 * that event's own formatted block.
 */
using System.Collections.Generic;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class EventInfoCollectionExtensions
    {
        /// <summary>
        /// Разворачивает список событий для логирования
        /// </summary>
        public static string ToPrettyString(this IEnumerable<EventInfo> items)
        {
            if (items == null)
            {
                return "<no events>";
            }

            StringBuilder sb = new StringBuilder();
            int i = 0;

            foreach (var item in items)
            {
                i++;
                // The counter starts at 1, so two events get the headers #1 and #2 before their
                // blocks.
                sb.AppendLine($"#{i}");
                sb.Append(item.ToPrettyString());
            }

            if (i == 0)
            {
                sb.AppendLine("<empty>");
            }

            return sb.ToString();
        }
    }
}
