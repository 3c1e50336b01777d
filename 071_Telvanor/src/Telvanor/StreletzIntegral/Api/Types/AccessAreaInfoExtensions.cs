/*
 * Renders access areas as readable multi-line text. The single-area method frames the area's info,
 * its state and an optional vertex list, and hands the info and state parts to their own
 * ToPrettyString renderers. The collection method numbers each area from #1 and reuses the
 * single-area method for each body, so both share one layout.
 */
using System.Collections.Generic;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public static class AccessAreaInfoExtensions
    {
        public static string ToPrettyString(this AccessAreaInfo area)
        {
            var sb = new StringBuilder();

            sb.AppendLine("================ ACCESS AREA =================");

            sb.AppendLine("Info:");
            sb.Append(area.Info.ToPrettyString());

            sb.AppendLine("---------------- STATE ------------------");
            sb.Append(area.State.ToPrettyString());

            // The vertex section, including its count line, is left out when Vertices is null.
            if (area.Vertices != null)
            {  
                sb.AppendLine("---------------- VERTICES ----------------");
                sb.AppendLine($"Count      : {area.Vertices.Count}");

                foreach (var v in area.Vertices)
                {
                    sb.AppendLine($"  - ({v.Latitude}, {v.Longitude})");
                }
            }

            sb.AppendLine("-----------------------------------------");

            return sb.ToString();
        }
    }

    public static class AccessAreaInfoCollectionExtensions
    {
        public static string ToPrettyString(
            this IEnumerable<AccessAreaInfo> items)
        {
            if (items == null)
                return "<no access areas>";

            var sb = new StringBuilder();
            int index = 0;

            foreach (var item in items)
            {
                // Incrementing first makes numbering start at #1, and index then doubles as the
                // item count for the empty check.
                index++;
                sb.AppendLine($"#{index}");
                sb.Append(item.ToPrettyString());
            }

            if (index == 0)
                sb.AppendLine("<empty>");

            return sb.ToString();
        }
    }
}
