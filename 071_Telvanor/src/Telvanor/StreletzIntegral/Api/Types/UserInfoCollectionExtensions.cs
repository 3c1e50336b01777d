/*
 * Builds one log string for a sequence of users by numbering each from #1 and appending that
 * user's formatted block. Null and empty inputs get different placeholders.
 */
using System.Collections.Generic;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class UserInfoCollectionExtensions
    {
        /// <summary>
        /// Разворачивает список пользователей для логирования
        /// </summary>
        public static string ToPrettyString(this IEnumerable<UserInfo> items)
        {
            if (items == null)
            {
                return "<no users>";
            }

            StringBuilder sb = new StringBuilder();
            int i = 0;

            foreach (var item in items)
            {
                i++;
                // The #n header is written before each item, so every block in the log is
                // numbered.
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
