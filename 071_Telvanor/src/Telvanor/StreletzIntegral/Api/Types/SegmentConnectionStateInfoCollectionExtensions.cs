/*
 * Combines a sequence of segment connection states into one log string. Each item gets a #n
 * header, counted from 1, followed by its own formatted text. A null sequence gives a placeholder
 * and an empty one gives <empty>.
 */
using System.Collections.Generic;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class SegmentConnectionStateInfoCollectionExtensions
    {
        /// <summary>
        /// Разворачивает список состояний подключений к сегментам для логирования
        /// </summary>
        public static string ToPrettyString(this IEnumerable<SegmentConnectionStateInfo> items)
        {
            if (items == null)
            {
                return "<no segment states>";
            }

            StringBuilder sb = new StringBuilder();
            int i = 0;

            foreach (var item in items)
            {
                i++;
                sb.AppendLine($"#{i}");
                // The item text is appended with no added line break, so it must end its own
                // lines.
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
