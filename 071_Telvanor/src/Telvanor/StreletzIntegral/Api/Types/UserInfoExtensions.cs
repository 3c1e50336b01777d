/*
 * Renders one user as aligned label-value lines for logs and keeps secrets out of the text: the
 * device password appears only as a byte length, and the web password only as a marker. The
 * access-area and allowed-device GUID lists are each summarised as a count, at most five
 * identifiers and a remainder line.
 */
using System;
using System.Linq;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class UserInfoExtensions
    {
        /// <summary>
        /// Разворачивает информацию о пользователе для логирования
        /// </summary>
        public static string ToPrettyString(this UserInfo user)
        {
            if (user == null)
            {
                return "<no user>";
            }

            StringBuilder sb = new StringBuilder();

            sb.AppendLine($"ObjectGuid              : {user.ObjectGuid}");
            sb.AppendLine($"Description             : {user.Description}");
            sb.AppendLine($"Number                  : {user.Number}");
            sb.AppendLine($"Login                   : {user.Login}");
            sb.AppendLine($"Password Type           : {user.PasswordType}");
            // A null password array is reported as 0 bytes, and the bytes themselves are never
            // written.
            sb.AppendLine($"Password Length         : {user.Password?.Length ?? 0} bytes");
            // A null or empty value prints <empty>; any other value prints *** whatever its
            // length.
            sb.AppendLine($"Web Password            : {(string.IsNullOrEmpty(user.WebPassword) ? "<empty>" : "***")}");
            sb.AppendLine($"Access Areas            : {user.AccessAreasList?.Count ?? 0} items");

            if (user.AccessAreasList?.Any() == true)
            {
                // Выводим первые 5 ID для краткости
                foreach (var areaId in user.AccessAreasList.Take(5))
                {
                    sb.AppendLine($"  - {areaId}");
                }

                // For 12 areas, five identifiers print and then "... and 7 more".
                if (user.AccessAreasList.Count > 5)
                {
                    sb.AppendLine($"  ... and {user.AccessAreasList.Count - 5} more");
                }
            }

            sb.AppendLine($"Allow Devices           : {user.AllowDevices?.Count ?? 0} items");

            // A null list skips the block because ?.Any() yields null, which is not equal to true.
            if (user.AllowDevices?.Any() == true)
            {
                // Выводим первые 5 ID для краткости
                foreach (var deviceId in user.AllowDevices.Take(5))
                {
                    sb.AppendLine($"  - {deviceId}");
                }

                if (user.AllowDevices.Count > 5)
                {
                    sb.AppendLine($"  ... and {user.AllowDevices.Count - 5} more");
                }
            }

            return sb.ToString();
        }
    }
}
