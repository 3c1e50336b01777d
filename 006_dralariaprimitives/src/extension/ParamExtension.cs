/*
 * Flattens nested parameter groups and resolves a parameter's effective value, turning localized
 * strings and JSON elements into plain C# values.
 */
using System.Text.Json;

using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;

using Microsoft.Extensions.Localization;

namespace dralaria.primitives.extension
{
    public static class ParamExtension
    {
        /// <summary>
        /// Lazy pre-order walk: a parameter precedes its group members, so A with group [B, C],
        /// where B holds [D], yields A, B, D, C.
        /// </summary>
        public static IEnumerable<Param> SelectManyProperties(this IEnumerable<Param> parameters)
        {
            foreach (var param in parameters)
            {
                yield return param;

                if (param.ValuePropertiesGroup != null)
                {
                    foreach (var p in SelectManyProperties(param.ValuePropertiesGroup))
                    {
                        yield return p;
                    }
                }
            }
        }

        public static object ToValue(this Param param)
        {
            // DefaultValue is used only when Value is an Empty instance.
            object value = param.Value is Empty ? param.DefaultValue : param.Value;

            switch (value)
            {
                case LocalizedString ls:
                    return ls.ToString();
                case JsonElement el:
                    // A JSON object has no scalar form, so the type's zero value is returned.
                    if (el.ValueKind == JsonValueKind.Object) return param.GetDefaultValueByType();
                    else return el.ToValue();
                default:
                    return value;
            }
        }

        /// <summary>
        /// from Json param to actual C# type.
        /// </summary>
        internal static object ToValue(this JsonElement el)
        {
            // Numbers become the first of int, long or double that parses, e.g. 7 gives int,
            // 3000000000 gives long and 1.5 gives double. Booleans become 1 or 0, and JSON null
            // becomes an empty string.
            return el.ValueKind switch
            {
                JsonValueKind.Number => el.TryGetInt32(out int m) ? m : (el.TryGetInt64(out long n) ? n : (el.TryGetDouble(out double d) ? d : "")),
                JsonValueKind.False or JsonValueKind.True => el.GetBoolean() ? 1 : 0,
                JsonValueKind.Object => string.Empty,
                _ => el.GetString() ?? string.Empty,
            };
        }

        /// <summary>
        /// An unknown or null Type falls back to an empty string.
        /// </summary>
        internal static object GetDefaultValueByType(this Param param)
        {
            return param.Type switch
            {
                "bool" => false,
                "int32" => 0,
                "int64" => 0L,
                "float" => 0f,
                "double" => 0d,
                _ => ""
            };
        }

    }
}
