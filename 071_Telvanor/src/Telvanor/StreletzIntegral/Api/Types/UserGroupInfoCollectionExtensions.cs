/*
 * Produces a single log string for a sequence of user groups, numbering entries from #1 and
 * appending each group's block from the single-group formatter.
 */
using System.Collections.Generic;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class UserGroupInfoCollectionExtensions
    {
        /// <summary>
        /// Разворачивает список групп пользователей для логирования
        /// </summary>
        public static string ToPrettyString(this IEnumerable<UserGroupInfo> items)
        {
            // A null sequence is kept apart from an empty one: null returns this placeholder,
            // while zero items produce an <empty> line.
            if (items == null)
            {
                return "<no user groups>";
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
                sb.AppendLine("<empty>");
            }

            return sb.ToString();
        }
    }
}
