/*
 * DeviceInfo adds nothing to the inherited info/state pair and stands as its own contract type.
 * Its renderer frames the output of the Info and State renderers, whose placeholders cover null
 * parts. The collection renderer numbers devices from #1, writes "<empty>" for an empty sequence
 * and a placeholder for null.
 */
using System;

namespace Telvanor.StreletzIntegral.Api.Types
{
    [Serializable]
    public class DeviceInfo : BaseStateInfo
    {
        
    }

    public static class DeviceInfoExtensions
    {
        public static string ToPrettyString(this DeviceInfo device)
        {
            var sb = new System.Text.StringBuilder();

            sb.AppendLine("================ DEVICE =================");
            sb.Append(device.Info.ToPrettyString());
            sb.AppendLine("---------------- STATE ------------------");
            sb.Append(device.State.ToPrettyString());
            sb.AppendLine("-----------------------------------------");

            return sb.ToString();
        }
    }

    public static class DeviceInfoCollectionExtensions
    {
        public static string ToPrettyString(
            this System.Collections.Generic.IEnumerable<DeviceInfo> items)
        {
            if (items == null)
                return "<no devices>";

            var sb = new System.Text.StringBuilder();
            int index = 0;

            foreach (var dev in items)
            {
                index++;
                sb.AppendLine($"#{index}");
                sb.Append(dev.ToPrettyString());
            }

            // This is reached with index 0 only when the sequence had no elements, so an empty
            // list prints just "<empty>".
            if (index == 0)
                sb.AppendLine("<empty>");

            return sb.ToString();
        }
    }
}
