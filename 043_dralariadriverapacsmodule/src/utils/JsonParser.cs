/*
 * Turns a JSON text into plain .NET values: JsonToDictionary parses the text and hands the root to
 * ParseElement, which builds a Dictionary for each object and calls ParseArray, a List builder,
 * for arrays, each recursing into the other for nested values. Strings become string, true and
 * false become bool, null stays null, and numbers become int, long or double, so callers receive a
 * tree of Dictionary, List and primitive values.
 */
using System.Text.Json;

namespace dralaria.driver.apacs.module.utils
{
    /// <summary>
    /// Utility class for parsing JSON strings into dictionaries.
    /// </summary>
    public static class JsonParser
    {
        /// <summary>
        /// Converts a JSON string to a dictionary.
        /// </summary>
        /// <param name="jsonString">The JSON string to convert.</param>
        /// <returns>A dictionary representing the JSON data.</returns>
        public static Dictionary<string, object?> JsonToDictionary(string jsonString)
        {
            // Malformed text makes JsonDocument.Parse throw a JsonException before any dictionary
            // is built.
            var document = JsonDocument.Parse(jsonString);
            // The root must be a JSON object, because ParseElement calls EnumerateObject, which
            // throws InvalidOperationException for an array or scalar root; "{}" gives an empty
            // dictionary.
            return ParseElement(document.RootElement);
        }

        private static Dictionary<string, object?> ParseElement(JsonElement element)
        {
            var dictionary = new Dictionary<string, object?>();

            foreach (JsonProperty property in element.EnumerateObject())
            {
                object? value;

                switch (property.Value.ValueKind)
                {
                    case JsonValueKind.Object:
                        // Nested objects recurse, so {"a":{"b":1}} yields a dictionary whose "a"
                        // value is another dictionary holding b = 1.
                        value = ParseElement(property.Value);
                        break;
                    case JsonValueKind.Array:
                        value = ParseArray(property.Value);
                        break;
                    case JsonValueKind.String:
                        value = property.Value.GetString();
                        break;
                    case JsonValueKind.Number:
                        // A number becomes int when it fits, otherwise long; for example 5 gives
                        // int and 3000000000 gives long. A fractional value such as 1.5 gives
                        // double.
                        value = property.Value.TryGetInt32(out int intValue) ? intValue : property.Value.TryGetInt64(out long longValue) ? longValue : (object)property.Value.GetDouble();
                        break;
                    case JsonValueKind.True:
                    case JsonValueKind.False:
                        value = property.Value.GetBoolean();
                        break;
                    case JsonValueKind.Null:
                        // A null property still gets a key, so ContainsKey is true while the
                        // stored value is null.
                        value = null;
                        break;
                    default:
                        value = property.Value.ToString();
                        break;
                }

                // The indexer overwrites rather than throwing, so for a repeated name such as
                // {"a":1,"a":2} the later value wins and "a" maps to 2.
                dictionary[property.Name] = value;
            }

            return dictionary;
        }

        /// <summary>
        /// Uses the same mapping for each value kind as ParseElement and keeps element order, so
        /// [[1],[2]] becomes a List holding two Lists.
        /// </summary>
        private static List<object?> ParseArray(JsonElement arrayElement)
        {
            var list = new List<object?>();

            foreach (var item in arrayElement.EnumerateArray())
            {
                switch (item.ValueKind)
                {
                    case JsonValueKind.Object:
                        list.Add(ParseElement(item));
                        break;
                    case JsonValueKind.Array:
                        list.Add(ParseArray(item));
                        break;
                    case JsonValueKind.String:
                        list.Add(item.GetString());
                        break;
                    case JsonValueKind.Number:
                        // As with properties, 5 becomes int, 3000000000 becomes long, and a
                        // fractional number becomes double.
                        list.Add(item.TryGetInt32(out int intValue) ? intValue : item.TryGetInt64(out long longValue) ? longValue : (object)item.GetDouble());
                        break;
                    case JsonValueKind.True:
                    case JsonValueKind.False:
                        list.Add(item.GetBoolean());
                        break;
                    case JsonValueKind.Null:
                        // Null items are added rather than skipped, so the positions of later
                        // items stay the same as in the JSON array.
                        list.Add(null);
                        break;
                    default:
                        list.Add(item.ToString());
                        break;
                }
            }

            return list;
        }
    }
}
