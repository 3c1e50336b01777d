/*
 * Turns indicators and analog parameter lists into flat key/value dictionaries for display, and
 * reads enum descriptions from their DisplayAttribute.
 */
using Dorreza.run.Properties;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Reflection;

namespace Dorreza.run
{
    internal static class Extensions
    {
        /// <summary>
        /// A null indicator gives value 0 and Color.Transparent, which is "255:255:255" because R,
        /// G and B are all 255 with alpha 0. It also sets hide_progress to true.
        /// </summary>
        internal static Dictionary<string, object> GetParams(this Indicator indicator)
        {
            var clr = indicator?.Color ?? Color.Transparent;
            return new Dictionary<string, object>()
            {
                ["value"] = indicator?.Value ?? 0,
                ["color"] = $"{clr.R}:{clr.G}:{clr.B}",
                ["hide_progress"] = indicator == null,
            };
        }

        /// <summary>
        /// Keys are numbered from 0 in the order the list is enumerated, and ANALOG.count ends up
        /// as the number of entries. A null entry still takes a slot, with name "Value ", value " "
        /// and an empty unit.
        /// </summary>
        internal static Dictionary<string, object> GetParams(this IEnumerable<AnalogParam> parms)
        {
            // Sent with every dictionary, so each call carries delete_previous = 1 along with the
            // new set of rows.
            var result = new Dictionary<string, object> { { "delete_previous", 1 } };

            int i = 0;
            foreach (var param in parms)
            {
                result[$"ANALOG.name.{i}"] = $"{param?.Name ?? "Value"} ";
                result[$"ANALOG.value.{i}"] = $" {param?.Value}";
                result[$"ANALOG.unit.{i}"] = param?.Unit ?? string.Empty;
                i++;
            }

            result["ANALOG.count"] = i;

            return result;
        }

        /// <summary>
        /// This falls back to "-" when the member cannot be found. A member without a
        /// DisplayAttribute also yields "-".
        /// </summary>
        internal static string GetDescription(this Enum enumValue)
          => enumValue.GetType().GetMember(enumValue.ToString())
              .FirstOrDefault()?.GetCustomAttribute<DisplayAttribute>()?.GetDescription() ?? "-";
    }
}
