/*
 * Builds one log string for a sequence of logical objects, numbering each from #1 and appending
 * its formatted block. A null sequence returns a placeholder, and an empty one returns a single
 * <empty> line.
 */
using System.Collections.Generic;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class LogicalObjectInfoCollectionExtensions
    {
        /// <summary>
        /// Разворачивает список логических объектов для логирования
        /// </summary>
        public static string ToPrettyString(this IEnumerable<LogicalObjectInfo> items)
        {
            if (items == null)
            {
                return "<no logical objects>";
            }

            StringBuilder sb = new StringBuilder();
            int i = 0;

            foreach (var item in items)
            {
                i++;
                sb.AppendLine($"#{i}");
                sb.Append(item.ToPrettyString());
            }

            if (i == 0)
            {
                // This is reached only when the loop ran zero times, so the output is never blank.
                sb.AppendLine("<empty>");
            }

            return sb.ToString();
        }
    }
}
