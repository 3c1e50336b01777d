/*
 * Renders analog objects as framed text blocks. The info section comes from the AnalogValuesInfo
 * renderer and the state section from the AnalogValuesState renderer, and each of those handles
 * null itself. The collection method numbers items from #1, prints "<empty>" for an empty sequence
 * and a placeholder for a null one.
 */
using System.Collections.Generic;

namespace Telvanor.StreletzIntegral.Api.Types;

public static class AnalogValuesObjectExtensions
{
    public static string ToPrettyString(this AnalogValuesObject obj)
    {
        var sb = new System.Text.StringBuilder();

        sb.AppendLine("================ ANALOG =================");

        // INFO
        sb.AppendLine("Info:");
        sb.Append(obj.AvInfo.ToPrettyString());

        sb.AppendLine("---------------- STATE ------------------");

        // STATE
        sb.Append(obj.AvState.ToPrettyString());

        sb.AppendLine("-----------------------------------------");

        return sb.ToString();
    }
}

public static class AnalogValuesObjectCollectionExtensions
{
    public static string ToPrettyString(
        this IEnumerable<AnalogValuesObject> items)
    {
        if (items == null)
            return "<no analog items>";

        var sb = new System.Text.StringBuilder();
        int index = 0;

        foreach (var item in items)
        {
            // Pre-increment gives 1-based numbering, and index == 0 after the loop means the loop
            // never ran.
            index++;
            sb.AppendLine($"#{index}");
            sb.Append(item.ToPrettyString());
        }

        if (index == 0)
            sb.AppendLine("<empty>");

        return sb.ToString();
    }
}
