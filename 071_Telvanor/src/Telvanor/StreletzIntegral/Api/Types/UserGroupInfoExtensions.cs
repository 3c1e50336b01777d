/*
 * Formats one user group as labelled, column-aligned lines for logging: its identity, the allowed
 * partition and relay-group lists, and the permission flags and card actions. Both GUID lists are
 * summarised the same way, showing a count, at most five identifiers and a remainder line, so long
 * lists keep the log short.
 */
using System;
using System.Linq;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class UserGroupInfoExtensions
    {
        /// <summary>
        /// Разворачивает информацию о группе пользователей для логирования
        /// </summary>
        public static string ToPrettyString(this UserGroupInfo userGroup)
        {
            // A null group gives a placeholder instead of throwing.
            if (userGroup == null)
            {
                return "<no user group>";
            }

            StringBuilder sb = new StringBuilder();

            sb.AppendLine($"ObjectGuid              : {userGroup.ObjectGuid}");
            sb.AppendLine($"Description             : {userGroup.Description}");
            sb.AppendLine($"Number                  : {userGroup.Number}");
            // The null-conditional Count with ?? 0 reports a null list as 0 items rather than
            // failing.
            sb.AppendLine($"AllowPartitions         : {userGroup.AllowPartitions?.Count ?? 0} items");

            // Comparing with true makes a null list skip the block, since ?.Any() then yields
            // null.
            if (userGroup.AllowPartitions?.Any() == true)
            {
                // Выводим первые 5 ID для краткости
                foreach (var partitionId in userGroup.AllowPartitions.Take(5))
                {
                    sb.AppendLine($"  - {partitionId}");
                }

                // With 8 partitions, Take(5) prints five identifiers and this line adds "... and 3
                // more"; with exactly 5, nothing is added.
                if (userGroup.AllowPartitions.Count > 5)
                {
                    sb.AppendLine($"  ... and {userGroup.AllowPartitions.Count - 5} more");
                }
            }

            sb.AppendLine($"Partition Permissions:");
            sb.AppendLine($"  Allow Guard On          : {userGroup.PartitionsAllowGuardOn}");
            sb.AppendLine($"  Allow Guard Off         : {userGroup.PartitionsAllowGuardOff}");
            sb.AppendLine($"  Allow Reset Alarm       : {userGroup.PartitionsAllowResetAlarm}");
            sb.AppendLine($"  Allow Rearming          : {userGroup.PartitionsAllowRearming}");
            sb.AppendLine($"  Allow Forced Guard Off  : {userGroup.PartitionsAllowForcedGuardOff}");

            sb.AppendLine($"AllowRelayGroups        : {userGroup.AllowRelayGroups?.Count ?? 0} items");

            // The relay groups get the same null-safe summary as the partitions.
            if (userGroup.AllowRelayGroups?.Any() == true)
            {
                // Выводим первые 5 ID для краткости
                foreach (var relayGroupId in userGroup.AllowRelayGroups.Take(5))
                {
                    sb.AppendLine($"  - {relayGroupId}");
                }

                if (userGroup.AllowRelayGroups.Count > 5)
                {
                    sb.AppendLine($"  ... and {userGroup.AllowRelayGroups.Count - 5} more");
                }
            }

            sb.AppendLine($"Relay Group Permissions:");
            sb.AppendLine($"  Allow Enable            : {userGroup.RelayGroupsAllowEnable}");
            sb.AppendLine($"  Allow Activate          : {userGroup.RelayGroupsAllowActivate}");

            sb.AppendLine($"System Permissions:");
            sb.AppendLine($"  Config Enable           : {userGroup.ConfigEnable}");
            sb.AppendLine($"  Config Identific        : {userGroup.ConfigIdentific}");
            sb.AppendLine($"  Service Enable          : {userGroup.ServiceEnable}");

            // The card actions are enum values and print as their member names.
            sb.AppendLine($"Card Actions:");
            sb.AppendLine($"  Double Action           : {userGroup.DoubleAction}");
            sb.AppendLine($"  Simple Action           : {userGroup.SimpleAction}");

            return sb.ToString();
        }
    }
}
